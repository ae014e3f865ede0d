/*
 * Tweens this object's RectTransform anchored position, so the object must be a UI element. Each
 * Vector3 is narrowed to its X and Y.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class TweenerPositionAnchored : Tweener
  {
    [SerializeField]
    Vector3 _from;
    [SerializeField]
    Vector3 _to;

    RectTransform _rectTransform;
  
    void Awake()
    {
      _rectTransform = transform as RectTransform;
    }

    protected override void EvaluateTween(float curveValue)
    {
      _rectTransform.anchoredPosition = Vector3.LerpUnclamped(_from, _to, curveValue);
    }
  } 
}
