/*
 * Tweens the local scale between two vectors. Curve values above 1 overshoot: 1.1 applied from 1
 * to 2 gives 2.1.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class TweenerScale : Tweener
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
      _transform.localScale = Vector3.LerpUnclamped(_from, _to, curveValue);
    }
  }  
}
