/*
 * Plays game sounds through SoundManager and keeps the global audio pause in step with saved data.
 * Start restores the saved mute flag and hooks the end-game, start-game and direction-change
 * events to sounds. The public Play methods can also be called directly.
 */
using UnityEngine;
using Valratra.DesignPatterns;
using Valratra.Sound;

namespace Valratra.Games.ZigZag
{
  public class AudioController : SingletonMonobehaviour<AudioController>
  {
    void Start()
    {
      AudioListener.pause = SaveDataManager.Instance.AudioMuted;

      GameManager.OnEndGame += PlayGameOverSound;
      GameManager.OnStartGame += PlayTapSound;
      // Reads GameManager.Instance here, so GameManager must already exist and have run Awake, or
      // this throws on null.
      GameManager.Instance.PlayerController.OnChangeDirection += PlayTapSound;
    }
    public void ToggleAudio()
    {
      SaveDataManager.Instance.AudioMuted = ToggleMuteSound();
    }
    public void PlayButtonSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.ButtonClick);
    }
    public void PlayGemSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.GemObtained);
    }
    public void PlayErrorSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.Error);
    }
    public void PlayLevelUpSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.LevelUp);
    }
    void PlayTapSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.Tap);
    }
    void PlayGameOverSound()
    {
      SoundManager.Instance.Play(Sounds.Instance.GameOver);
    }
    bool ToggleMuteSound()
    {
      // Flips the global pause flag and returns its new value; true means muted, which ToggleAudio
      // then saves.
      return AudioListener.pause = AudioListener.pause ? false : true;
    }
  }
}
