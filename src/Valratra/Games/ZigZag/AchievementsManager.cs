/*
 * Unlocks achievements from progress held by SaveDataManager and reports them through
 * ThirdPartyManager's game services. Score achievements are rechecked on each high-score change,
 * and the all-heroes achievement is checked on request.
 */
using Valratra.DesignPatterns;
using UnityEngine;

namespace Valratra.Games.ZigZag
{
  public class AchievementsManager : SingletonMonobehaviour<AchievementsManager> 
  {
    /// <summary>
    /// Thresholds in ascending order; the index of each threshold passed is the achievement index
    /// sent to UnlockScoreAchievemnt.
    /// </summary>
    int [] _scores = { 500, 1000, 2000, 5000};
    void Start()
    {
      ScoreManager.OnHighScoreChange += CheckScoreAchievements;
    }
    void CheckScoreAchievements()
    {
      for(int i = 0; i < _scores.Length; i++)
      {
        // The comparison is strict, so a high score of exactly 1000 unlocks index 0 only. Every
        // threshold already passed is sent again on each change.
        if(SaveDataManager.Instance.HighestScore > _scores[i])
        {
          ThirdPartyManager.Instance.GameServices.UnlockScoreAchievemnt(i);          
        }
      }
    }
    public void CheckAllHeroesAchievement()
    {
      bool unlock = true;
      // A single unbought hero blocks the unlock, while an empty list leaves unlock true.
      foreach(bool bought in SaveDataManager.Instance.BoughtHeroes)
      {
        if(!bought)
          unlock = false;
      }

      if(unlock)
      {
        ThirdPartyManager.Instance.GameServices.UnlockAllCharactersAchievement();
      }
    }
  }
}
