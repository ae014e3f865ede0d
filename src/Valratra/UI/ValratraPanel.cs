/*
 * Base for UI panels that appear and disappear with tweened open and close animations while
 * tracking their state. Subclasses switch their content and controls on and off. Open shows the
 * panel at once and plays the open tween. Close disables controls first, then plays the close
 * tween and hides the object only when it finishes.
 */
using UnityEngine;
using Valratra.Utils;
using System;

namespace Valratra.UI
{
  [RequireComponent(typeof(TweenerAnimator))]
  public abstract class ValratraPanel : MonoBehaviour 
  {
    public event Action OnOpen = () => {};
    TweenerAnimator _tweenerAnimator;
    public enum State
    {
      Closed,
      Opening,
      Open,
      Closing
    }
    public State CurrentState
    {
      get;
      private set;
    }
    public virtual void Open()
    {
      // OnOpen fires before the panel is shown, so listeners such as the camera's pose handlers
      // react at the same moment.
      OnOpen();
      Show();
      CurrentState = State.Opening;
      // Stopping first cancels any running group, including a close still in progress. Its finish
      // callback then cannot hide this panel later.
      _tweenerAnimator.Stop();
      _tweenerAnimator.Play(TweenerTags.PANEL_OPEN);
      // Set straight after starting the tween, so Opening is never seen outside this method.
      CurrentState = State.Open;

      ActivateControls();
    }
    public virtual void Close()
    {
      DeactivateControls();
      CurrentState = State.Closing;
      _tweenerAnimator.Play(TweenerTags.PANEL_CLOSE, () =>
      {
        CurrentState = State.Closed;
        _tweenerAnimator.Reset(TweenerTags.PANEL_CLOSE);
        Hide();
      });
    }
    public void Show()
    {
      gameObject.SetActive(true);
      ActivatePanel();
    }
    public void Hide()
    {
      DeactivatePanel();
      gameObject.SetActive(false);
    }
    protected virtual void Awake()
    {
      _tweenerAnimator = GetComponent<TweenerAnimator>();

      CurrentState = State.Closed;
      // Every panel starts hidden until Open or Show is called.
      Hide();
    }
    // To be overridden
    protected abstract void ActivatePanel();
    protected abstract void ActivateControls();
    protected abstract void DeactivateControls(); 
    protected abstract void DeactivatePanel();
  } 
}
