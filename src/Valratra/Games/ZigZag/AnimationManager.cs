/*
 * Keeps a running flag on the sibling Animator and a shadow object in step with GameManager's
 * static events. Start and continue set running, end stops running and hides the shadow, and reset
 * shows the shadow again.
 */
using UnityEngine;

namespace Valratra.Games.ZigZag
{
  public class AnimationManager : MonoBehaviour 
  {
    Animator _animator;
    [SerializeField]
    GameObject _shadow;
    /// <summary>
    /// Hashed once so each SetBool call skips the string-to-id lookup.
    /// </summary>
    int _isRunning = Animator.StringToHash("isRunning");
    void Awake()
    {
      _animator = GetComponent<Animator>();
    }
    void OnEnable()
    {
      GameManager.OnStartGame += OnStartGame;
      GameManager.OnEndGame += OnEndGame;
      GameManager.OnContinueGame += OnContinueGame;
      GameManager.OnResetGame += OnResetGame;
    }
    /// <summary>
    /// The events are static, so this unsubscribe stops them from calling into a disabled
    /// component.
    /// </summary>
    void OnDisable()
    {
      GameManager.OnStartGame -= OnStartGame;
      GameManager.OnEndGame -= OnEndGame;
      GameManager.OnContinueGame -= OnContinueGame;
      GameManager.OnResetGame -= OnResetGame;
    }
    void OnStartGame()
    {
      _animator.SetBool(_isRunning, true);
    }
    void OnEndGame()
    {
      _animator.SetBool(_isRunning, false);
      _shadow.SetActive(false);
    }
    void OnContinueGame()
    {
      _animator.SetBool(_isRunning, true);
      _shadow.SetActive(true);
    }
    void OnResetGame()
    {
      _shadow.SetActive(true);
    }
  }
}
