/*
 * Tweens the local Euler angles with Vector3.SlerpUnclamped, which blends both the direction and
 * the length of the angle triples.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class TweenerRotation : Tweener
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
      _transform.localEulerAngles = Vector3.SlerpUnclamped(_from, _to, curveValue);
    }
  } 
}
