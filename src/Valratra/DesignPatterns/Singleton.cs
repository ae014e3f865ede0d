/*
 * Lazily creates one shared T through its parameterless constructor on the first read of Instance,
 * then returns that same object.
 */
namespace Valratra.DesignPatterns
{
  public abstract class Singleton<T> where T : new() 
  {
    static T s_instance;
    public static T Instance
    {
      get
      {
        if(s_instance == null)
          s_instance = new T();

        return s_instance;
      }
    }
  }
}
