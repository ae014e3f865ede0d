/*
 * Turns a screen-button tap into the static OnInputDown event. The event starts with an empty
 * handler, so raising it without subscribers does not throw.
 */
using UnityEngine;
using Valratra.DesignPatterns;
using System;

namespace Valratra.Games.ZigZag
{
  public class InputManager : SingletonMonobehaviour<InputManager> 
  {
    public static event Action OnInputDown = () => {};
    
    public void TapScreenButton()
    {
      OnInputDown();
    }
  }
}
