using UnityEngine;
using Valratra.DesignPatterns;

namespace Valratra.Sound
{
  [RequireComponent(typeof(AudioSource))]
  public class SoundManager : SingletonMonobehaviour<SoundManager> 
  {
    AudioSource _audioSource;
    protected override void Awake()
    {
      base.Awake();

      _audioSource = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Overlaps any sound already playing; silent while AudioListener.pause is set.
    /// </summary>
    public void Play(AudioClip clip)
    {
      _audioSource.PlayOneShot(clip);
    }
  }
}
