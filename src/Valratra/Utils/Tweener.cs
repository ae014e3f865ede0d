/*
 * Base for coroutine tweens that subclasses complete by supplying EvaluateTween. Play waits out a
 * delay, then feeds the curve value at each frame's progress into EvaluateTween. It loops if set,
 * otherwise applies the end value and runs a finish callback. Stop cancels and snaps back to the
 * start value.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Valratra.Utils
{
	public abstract class Tweener : MonoBehaviour 
  {
    [SerializeField]
    TweenerTags _tag;
    [SerializeField]
    float _delay;
    [SerializeField]
    float _duration;
    [SerializeField]
    AnimationCurve _animationCurve;
    [SerializeField]
    bool _loop;
    Coroutine _playAnimationCoroutine;
    public TweenerTags Tag
    {
      get
      {
        return _tag;
      }
      set
      {
        _tag = value;
      }
    }
    /// <summary>
    /// Only the PLAY_ON_ENABLE tag starts on its own; other tags wait for Play.
    /// </summary>
    void OnEnable()
    {
      if(_tag == TweenerTags.PLAY_ON_ENABLE)
        Play();
    }
    public void Play(Action OnFinishedAction = null)
    {
      // Restarting cancels the previous run, and that run's finish callback never fires.
      Stop();
      _playAnimationCoroutine = StartCoroutine(PlayAnimationCoroutine(OnFinishedAction));
    }
    public void Stop()
    {
      if(_playAnimationCoroutine != null)
        StopCoroutine(_playAnimationCoroutine);

      ResetToFrom();
    }
    public void ResetToFrom()
    {
      EvaluateTween(0);
    }
    IEnumerator PlayAnimationCoroutine(Action OnFinishedAction)
    {
      float timer = 0;

      while(timer < _delay)
      {
        timer += Time.deltaTime;
        yield return null;
      }

      // Carries over the frame overshoot: with a delay of 0.5 and a timer of 0.52, the tween
      // starts at 0.02 instead of 0.
      timer -= _delay;

      do
      {
        while(timer < _duration)
        {
          EvaluateTween(_animationCurve.Evaluate(timer / _duration));
          timer += Time.deltaTime;
          yield return null;
        }
        // Subtracting instead of zeroing keeps the loop phase. A zero duration skips the inner
        // loop and ends the do-while at once.
        timer -= _duration;
      }
      while(_loop && _duration > 0);

      // Forces the exact end value, since the last sampled progress was below 1. A looping tween
      // with a positive duration never reaches this or its callback.
      EvaluateTween(1);

      if(OnFinishedAction != null)
        OnFinishedAction();
    }
    protected abstract void EvaluateTween(float curveValue); 
  } 
}
