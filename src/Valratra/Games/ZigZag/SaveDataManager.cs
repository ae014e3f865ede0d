using System;
using System.Collections.Generic;
using Valratra.DesignPatterns;
using Valratra.Utils;

namespace Valratra.Games.ZigZag
{
  /// <summary>
  /// The player's saved state, loaded once and written on every change.
  /// </summary>
  public class SaveDataManager : Singleton<SaveDataManager> 
  {
    [Serializable]
    public class SaveData
    {
      public int Gems;
      public int HighestScore;
      public bool AudioMuted;
      public int CurrentHero;
      // One entry a hero; PlayerSelection fills it, the first hero owned.
      public List<bool> BoughtHeroes = new List<bool>();
    }

    public static event Action OnGemsChange = () => {};

    SaveData _data = JsonSerialization.LoadJSON<SaveData>();

    public int Gems
    {
      get { return _data.Gems; }
      set
      {
        _data.Gems = value;
        Save();
        OnGemsChange();
      }
    }
    public int HighestScore
    {
      get { return _data.HighestScore; }
      set
      {
        _data.HighestScore = value;
        Save();
      }
    }
    public bool AudioMuted
    {
      get { return _data.AudioMuted; }
      set
      {
        _data.AudioMuted = value;
        Save();
      }
    }
    public int CurrentHero
    {
      get { return _data.CurrentHero; }
      set
      {
        _data.CurrentHero = value;
        Save();
      }
    }
    /// <summary>
    /// Changed in place, so the caller saves with Save().
    /// </summary>
    public List<bool> BoughtHeroes
    {
      get { return _data.BoughtHeroes; }
    }
    public void Save()
    {
      JsonSerialization.SaveJSON(_data);
    }
  }
}
