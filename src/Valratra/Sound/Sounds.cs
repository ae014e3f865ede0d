using UnityEngine;
using Valratra.DesignPatterns;

namespace Valratra.Sound
{
  /// <summary>
  /// Inspector data: the game's sound clips.
  /// </summary>
  public class Sounds : SingletonMonobehaviour<Sounds> 
  {
    public AudioClip ButtonClick;
    public AudioClip GemObtained;
    public AudioClip Error;
    public AudioClip LevelUp;
    public AudioClip Tap;
    public AudioClip GameOver;
  }
}
