using System.Collections.Generic;
using UnityEngine;
using Valratra.DesignPatterns;

namespace Valratra.Games.ZigZag
{
  /// <summary>
  /// A carousel of the heroes set in the Inspector, showing only the hero at its index.
  /// </summary>
  public class PlayerSelection : SingletonMonobehaviour<PlayerSelection> 
  {
    [SerializeField]
    CharacterShopData[] _heroes;
    int _heroIndex;

    public int HeroesCount { get { return _heroes.Length; } }

    protected override void Awake()
    {
      base.Awake();

      // One bought flag a hero; only the first hero is owned from the start.
      List<bool> boughtHeroes = SaveDataManager.Instance.BoughtHeroes;
      while(boughtHeroes.Count < HeroesCount)
      {
        boughtHeroes.Add(boughtHeroes.Count == 0);
      }
      SaveDataManager.Instance.Save();

      SelectPlayer(SaveDataManager.Instance.CurrentHero);
    }
    public int GetPriceForHero(int heroIndex)
    {
      return _heroes[heroIndex].Price;
    }
    public void MoveToLeftPlayer()
    {
      SelectPlayer((_heroIndex + HeroesCount - 1) % HeroesCount);
    }
    public void MoveToRightPlayer()
    {
      SelectPlayer((_heroIndex + 1) % HeroesCount);
    }
    public void SelectPlayer(int heroIndex)
    {
      _heroIndex = heroIndex;

      for(int i = 0; i < HeroesCount; i++)
      {
        _heroes[i].gameObject.SetActive(i == heroIndex);
      }
    }
  }
}
