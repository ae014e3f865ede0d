/*
 * Tweens only the alpha of a sibling Graphic and keeps its RGB. The unclamped lerp lets curve
 * values past 1 overshoot: 1.2 applied from 0 to 1 gives 1.2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Utils
{
  public class TweenerGraphicAlfa : Tweener
  {
    [SerializeField]
    float _from;
    [SerializeField]
    float _to;

    Graphic _graphic;
    Color _color;
    void Awake()
    {
      _graphic = GetComponent<Graphic>();
    }

    protected override void EvaluateTween(float curveValue)
    {
      _color = _graphic.color;
      _color.a = Mathf.LerpUnclamped(_from, _to, curveValue);
      _graphic.color = _color;
    }
  }  
}
