using UnityEngine;
using System;

namespace Valratra.Games.ZigZag
{
  /// <summary>
  /// Runs along the track from a start or continue until the game ends, zigzagging from one side
  /// of the track to the other on each tap.
  /// </summary>
  public class PlayerController : MonoBehaviour 
  {
    public event Action OnChangeDirection = () => {};
    public event Action OnObstacleHit = () => {};
    public event Action OnNewPath = () => {};

    [SerializeField]
    float _speed = 3.0f;
    [SerializeField]
    float _halfWidth = 1.0f;

    bool _running;
    // +1 runs toward +z, -1 toward -z.
    float _side = 1.0f;
    Vector3 _initialPosition;

    void Awake()
    {
      _initialPosition = transform.position;
    }
    void Start()
    {
      GameManager.OnStartGame += OnRun;
      GameManager.OnContinueGame += OnRun;
      GameManager.OnEndGame += OnEndGame;
      GameManager.OnResetGame += OnResetGame;
      InputManager.OnInputDown += OnInputDownHandler;
    }
    void OnDestroy()
    {
      GameManager.OnStartGame -= OnRun;
      GameManager.OnContinueGame -= OnRun;
      GameManager.OnEndGame -= OnEndGame;
      GameManager.OnResetGame -= OnResetGame;
      InputManager.OnInputDown -= OnInputDownHandler;
    }
    void Update()
    {
      if(!_running)
        return;

      // Forward and sideways at the same speed; the side stops at the edge of the track.
      Vector3 position = transform.position;
      position.x += _speed * Time.deltaTime;
      position.z = Mathf.Clamp(position.z + _side * _speed * Time.deltaTime, -_halfWidth, _halfWidth);
      transform.position = position;
    }
    void OnTriggerEnter(Collider other)
    {
      PathElement pathElement = other.GetComponent<PathElement>();
      if(!_running || pathElement == null)
        return;

      OnNewPath();

      if(pathElement.HasGem)
      {
        pathElement.HideGem();
        SaveDataManager.Instance.Gems++;
        AudioController.Instance.PlayGemSound();
      }
    }
    public void ObstacleHit()
    {
      OnObstacleHit();
    }
    void OnInputDownHandler()
    {
      if(_running)
      {
        _side = -_side;
        OnChangeDirection();
      }
    }
    void OnRun()
    {
      _running = true;
    }
    void OnEndGame()
    {
      _running = false;
    }
    void OnResetGame()
    {
      transform.position = _initialPosition;
      _side = 1.0f;
    }
  }
}
