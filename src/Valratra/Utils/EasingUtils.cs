/*
 * Wraps t into one cycle with %, so 1.25 gives 0.25 and 1.0 gives 0, and returns it for Linear
 * easing.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public static class EasingUtils
  {
    public static float Evaluate(float t, Easing easing)
    {
      t = t % 1.0f;

      switch (easing)
      {
        case Easing.Linear:
          return t;
      }

      return 0;
    }
  }
}
