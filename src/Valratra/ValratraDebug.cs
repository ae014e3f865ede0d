/*
 * Wraps Unity's logging so that every call, together with its argument evaluation, is removed at
 * compile time unless the TEST symbol is defined. Test builds log, while other builds skip these
 * calls.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace Valratra
{
  public class ValratraDebug {
    [Conditional("TEST")]
    public static void Log(object message)
    {
      Debug.Log(message);
    }
    [Conditional("TEST")]
    public static void LogWarning(object message)
    {
      Debug.LogWarning(message);
    }
    [Conditional("TEST")]
    public static void LogError(object message)
    {
      Debug.LogError(message);
    }
    [Conditional("TEST")]
    public static void LogException(System.Exception exception)
    {
      Debug.LogException(exception);
    }
  }
}
