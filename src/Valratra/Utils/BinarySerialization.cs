/*
 * Stores one object as JSON text in a fixed file under the persistent data path. It returns a new
 * default object when the file is missing or cannot be parsed.
 */
using System;
using System.IO;
using UnityEngine;

namespace Valratra.Utils
{
  public static class BinarySerialization 
  {
    /// <summary>
    /// Built by the static initialiser when the class is first used.
    /// </summary>
    static string _storePath = Application.persistentDataPath + "/playerInfo.dat";
    public static T LoadBinary<T>() where T : new()
    {
      if(File.Exists(_storePath))
      {
        try
        {
          T data = JsonUtility.FromJson<T>(File.ReadAllText(_storePath));
          Debug.Log(JsonUtility.ToJson(data));
          return data;
        }
        catch(ArgumentException)
        {
          // JsonUtility throws ArgumentException on malformed JSON; other errors, such as IO
          // failures, still propagate.
          return new T();
        }
      }
      return new T();
    }
    public static void SaveBinary<T>(T data)
    {
      File.WriteAllText(_storePath, JsonUtility.ToJson(data));
    }
    public static void DeleteBinaryFile()
    {
      if(File.Exists(_storePath))
        File.Delete(_storePath);
    }
  }
}
