/*
 * Tweens the local position relative to the parent between two points, extrapolating for curve
 * values outside 0..1.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class TweenerPositionLocal : Tweener
  {
    [SerializeField]
    Vector3 _from;
    [SerializeField]
    Vector3 _to;

    Transform _transform;
  
    void Awake()
    {
      _transform = transform;
    }

    protected override void EvaluateTween(float curveValue)
    {
      _transform.localPosition = Vector3.LerpUnclamped(_from, _to, curveValue);
    }
  } 
}
