/*
 * Tweens a sibling Graphic's whole colour, alpha included. Curve values outside 0..1 extrapolate
 * past the two colours.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Utils
{
  public class TweenerGraphicColor : Tweener
  {
    [SerializeField]
    Color _from;
    [SerializeField]
    Color _to;

    Graphic _graphic;
    void Awake()
    {
      _graphic = GetComponent<Graphic>();
    }

    protected override void EvaluateTween(float curveValue)
    {
      _graphic.color = Color.LerpUnclamped(_from, _to, curveValue);
    }
  }  
}
