using Valratra.DesignPatterns;
using System;

namespace Valratra.Games.ZigZag
{
  /// <summary>
  /// One point for each new tile the player reaches; the best score is saved as soon as it is
  /// beaten.
  /// </summary>
  public class ScoreManager : SingletonMonobehaviour<ScoreManager> 
  {
    public static event Action OnScoreChange = () => {};
    public static event Action OnHighScoreChange = () => {};

    public int CurrentScore
    {
      get;
      private set;
    }
    void Start()
    {
      GameManager.OnStartGame += OnStartGame;
      // Done in Start, so GameManager has set its Instance before this reads it.
      GameManager.Instance.PlayerController.OnNewPath += OnNewPath;
    }
    void OnStartGame()
    {
      CurrentScore = 0;
      OnScoreChange();
    }
    void OnNewPath()
    {
      CurrentScore++;
      OnScoreChange();

      if(CurrentScore > SaveDataManager.Instance.HighestScore)
      {
        SaveDataManager.Instance.HighestScore = CurrentScore;
        OnHighScoreChange();
      }
    }
  }
}
