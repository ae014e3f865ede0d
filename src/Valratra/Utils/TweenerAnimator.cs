using System.Collections.Generic;
using System;
using UnityEngine;

namespace Valratra.Utils
{
  /// <summary>
  /// Groups enabled child Tweeners by tag, plays a group and fires one callback after all of them
  /// finish.
  /// </summary>
  public class TweenerAnimator : MonoBehaviour
  {
    Dictionary<int, List<Tweener>> _tweenLists;
    int _playingCount = 0;
    List<Tweener> _playingList;
    Action _onFinishedAction;
    void Awake()
    {
      _tweenLists = new Dictionary<int, List<Tweener>>();
      // Only these tags get lists; tweens with any other tag, PLAY_ON_ENABLE included, are not registered.
      _tweenLists.Add((int)TweenerTags.PANEL_OPEN, new List<Tweener>());
      _tweenLists.Add((int)TweenerTags.PANEL_CLOSE, new List<Tweener>());
      _tweenLists.Add((int)TweenerTags.CUSTOM_ENTER, new List<Tweener>());
      _tweenLists.Add((int)TweenerTags.CUSTOM_EXIT, new List<Tweener>());
      _tweenLists.Add((int)TweenerTags.CUSTOM_1, new List<Tweener>());

      Tweener[] tweeners = GetComponentsInChildren<Tweener>();

      foreach(Tweener tweener in tweeners)
      {
        // Tweeners disabled at Awake are never registered, even if enabled later.
        if(tweener.enabled)
        {
          List<Tweener> tweenerList = GetTweenerList(tweener.Tag);
          if(tweenerList != null)
            tweenerList.Add(tweener);
        }
      }
    }
    public void Play(TweenerTags tagToPlay, Action OnFinishedAction = null)
    {
      List<Tweener> playingList = GetTweenerList(tagToPlay);
      _playingList = playingList;
      _onFinishedAction = OnFinishedAction;
      _playingCount = 0;
      
      // An empty or unregistered group finishes at once, so the callback still runs.
      if(_playingList == null || _playingList.Count == 0)
      {
        OnPlayingFinished();
        return;
      }

      foreach(Tweener tweener in _playingList)
      {
        // One count per tweener; each finish of this group decrements it, and the callback fires
        // when it returns to 0. A group played before it counts no more.
        _playingCount++;
        tweener.Play(() => OnTweenerFinished(playingList));
      }
    }
    /// <summary>
    /// Stopped tweens reset to their start and never report finishing, so the stored callback does
    /// not fire.
    /// </summary>
    public void Stop()
    {
      if(_playingList != null)
      {
        foreach(Tweener tweener in _playingList)
        {
          tweener.Stop();
        }
       
        _playingList = null;
      }

      _playingCount = 0;
    }
    public void Reset(TweenerTags tag)
    {
      List<Tweener> tweenerList = GetTweenerList(tag);
      if(tweenerList == null)
        return;
      foreach(Tweener tweener in tweenerList)
      {
        tweener.ResetToFrom();
      }
    }
    void OnTweenerFinished(List<Tweener> finishedList)
    {
      if(finishedList != _playingList)
        return;

      _playingCount--;

      if(_playingCount == 0)
      {
        OnPlayingFinished();
      }
    }
    void OnPlayingFinished()
    {
      if(_onFinishedAction != null)
        _onFinishedAction();

      _playingList = null;
    }
    List<Tweener> GetTweenerList(TweenerTags tweenerTag)
    {
      if(_tweenLists.ContainsKey((int)tweenerTag))
      {
        return _tweenLists[(int)tweenerTag];
      }
      return null;
    }
  }
}
