/*
 * Acts as the game-state hub: its methods raise static events that other components react to.
 * StartGame and ContinueGame each subscribe to the player's obstacle hit, and the handler
 * unsubscribes before ending the game, so one hit ends one run.
 */
using Valratra.DesignPatterns;
using System;

namespace Valratra.Games.ZigZag
{
  public class GameManager : SingletonMonobehaviour<GameManager> 
  {
    /// <summary>
    /// Empty delegates as initial values mean raising these with no listeners does not throw.
    /// </summary>
    public static event Action OnStartGame = () => {};
    public static event Action OnEndGame = () => {};
    public static event Action OnContinueGame = () => {};
    public static event Action OnResetGame = () => {};
    
    public PlayerController PlayerController { get { return _playerController; } }

    [UnityEngine.SerializeField]
    PlayerController _playerController;
    [UnityEngine.SerializeField]
    PathController _pathController;
    
    public void StartGame()
    {
      _playerController.OnObstacleHit += OnPlayerObstacleHitHandler;

      OnStartGame();
    }
    public void EndGame()
    {
      OnEndGame();
    }
    public void ContinueGame()
    {
      _playerController.OnObstacleHit += OnPlayerObstacleHitHandler;

      OnContinueGame();
    }
    public void ResetGame()
    {
      OnResetGame();
    }
    void OnPlayerObstacleHitHandler()
    {
      // Removed first so the subscription from StartGame or ContinueGame fires only once per run.
      _playerController.OnObstacleHit -= OnPlayerObstacleHitHandler;
      EndGame();
    }
  }
}
