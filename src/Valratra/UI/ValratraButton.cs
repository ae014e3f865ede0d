/*
 * Re-exposes Unity's EventTrigger pointer click, down and up callbacks as plain C# events. Each
 * override calls the base first, so any triggers set in the inspector still run before the events
 * fire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace Valratra.UI
{
  public class ValratraButton : EventTrigger 
  {
    public event Action OnClick = () => {};
    public event Action OnDown = () => {};
    public event Action OnUp = () => {};
    public Button Button
    {
      get;
      private set;
    }
    void Awake()
    {
      // Caches the Button on the same object; this is null when none is attached.
      Button = GetComponent<Button>();
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
      base.OnPointerClick(eventData);
      OnClick();
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
      base.OnPointerDown(eventData);
      OnDown();
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
      base.OnPointerUp(eventData);
      OnUp();
    }
  } 
}
