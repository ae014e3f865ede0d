/*
 * Base for canvas singletons, adding nothing beyond SingletonMonobehaviour's Instance.
 */
using Valratra.DesignPatterns;

namespace Valratra.UI
{
  public abstract class ValratraCanvas<T> : SingletonMonobehaviour<T> where T : UnityEngine.MonoBehaviour
  {

  }
}
