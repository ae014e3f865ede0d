/*
 * Gives each MonoBehaviour subclass a static Instance. Each Awake overwrites it with the object
 * being awakened, and that object survives scene loads. Once any instance is destroyed, OnDestroy
 * clears it and sets a flag, so Instance returns null from then on, even if another object awakes
 * later.
 */
using UnityEngine;

namespace Valratra.DesignPatterns
{
  public abstract class SingletonMonobehaviour<T> : MonoBehaviour where T : MonoBehaviour 
  {
    static bool s_isDestroyed = false;
    static T s_instance;
    public static T Instance
    { 
      get
      {
        if(s_isDestroyed)
          return null;
        
        if(s_instance == null)
          return null;
        
        return s_instance;
      } 
    }
    protected virtual void Awake()
    {
      s_instance = this as T;

      DontDestroyOnLoad(gameObject);
    }
    void OnDestroy()
    {
      s_instance = null;
      s_isDestroyed = true;
    }
  }
}
