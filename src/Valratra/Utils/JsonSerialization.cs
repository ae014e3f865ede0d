/*
 * Saves one object as encrypted JSON in PlayerPrefs under the application identifier. Loading
 * reverses this, or returns a new object when that key is absent.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class JsonSerialization 
  {
    public static T LoadJSON<T>() where T : new() 
    {
      if(!PlayerPrefs.HasKey(Application.identifier))
      {
        return new T();
      }

      string data = EncryptionHelper.Decrypt( PlayerPrefs.GetString (Application.identifier) );

      return JsonUtility.FromJson<T>(data);
    }
    public static void SaveJSON<T>(T data)
    {
      string dataString = EncryptionHelper.Encrypt(JsonUtility.ToJson(data));

      PlayerPrefs.SetString(Application.identifier, dataString);
      PlayerPrefs.Save();
    }
    public static void DeleteJSON()
    {
      // Clears every PlayerPrefs key, not only the save entry.
      PlayerPrefs.DeleteAll();
    }
  }
}
