/*
 * Moves a camera rig toward the player's ground-level position and eases an inner camera transform
 * toward a menu or shop pose. Start wires the panels' OnOpen events to choose the pose, and
 * GameManager's events to start, stop and reset following. Update then moves both toward their
 * targets each frame.
 */
using UnityEngine;
using Valratra.DesignPatterns;

namespace Valratra.Games.ZigZag
{
  public class CameraController : MonoBehaviour 
  {
    /// <summary>
    /// Target for the rig. It is left unchanged while not following, so the rig settles where the
    /// player was when the game ended.
    /// </summary>
    Vector3 _playerPosition;
    PlayerController _player;
    Vector3 _initialPosition;

    [SerializeField]
    Transform _camLocalTransform;
    Transform _currentLocalTransform;
    [SerializeField]
    Transform _menuLocalTransform;
    [SerializeField]
    Transform _shopLocalTransform;
    [SerializeField]
    float _movementSmooth = 4.0f;
    
    bool _followingPlayer = true;
    
    void Awake()
    {
      _initialPosition = transform.position;
      // Starts in the menu pose until a panel's OnOpen picks another.
      _currentLocalTransform = _menuLocalTransform;
    }

    void Start()
    {
      _player = GameManager.Instance.PlayerController;

      GameCanvas.Instance.PanelMainMenu.OnOpen += OnOpenMenuHandler;
      GameCanvas.Instance.PanelShop.OnOpen += OnOpenShopHandler;

      GameManager.OnStartGame += OnStartGame;
      GameManager.OnContinueGame += OnContinueGame;
      GameManager.OnEndGame += OnEndGame;
      GameManager.OnResetGame += OnResetGame;
    }

    void OnDestroy()
    {
      GameManager.OnStartGame -= OnStartGame;
      GameManager.OnContinueGame -= OnContinueGame;
      GameManager.OnEndGame -= OnEndGame;
      GameManager.OnResetGame -= OnResetGame;
    }

    void Update()
    {
      if(_followingPlayer)
      {
        _playerPosition = _player.transform.position;
        // Y is zeroed so the rig tracks only the player's horizontal position.
        _playerPosition.y = 0;
      }

      // Each frame the rig covers a fraction of the remaining gap. For example, 4 * 0.016 ≈ 0.064,
      // about 6% per frame at 60 fps. Lerp clamps the fraction, so a factor above 1 on a long
      // frame lands on the target.
      transform.position = Vector3.Lerp(transform.position, _playerPosition, _movementSmooth * Time.deltaTime);

      // The same per-frame fraction moves the inner camera's local position and rotation toward
      // the chosen pose.
      _camLocalTransform.localPosition = Vector3.Slerp(_camLocalTransform.localPosition, _currentLocalTransform.localPosition, _movementSmooth * Time.deltaTime);
      _camLocalTransform.localRotation = Quaternion.Slerp(_camLocalTransform.localRotation, _currentLocalTransform.localRotation, _movementSmooth * Time.deltaTime);
    }
    public void OnOpenMenuHandler()
    {
      _currentLocalTransform = _menuLocalTransform;
    }
    public void OnOpenShopHandler()
    {
      _currentLocalTransform = _shopLocalTransform;
    }
    void OnStartGame()
    {
      _followingPlayer = true;
    }
    void OnEndGame()
    {
      _followingPlayer = false;
    }
    void OnContinueGame()
    {
      _followingPlayer = true;
    }
    void OnResetGame()
    {
      // Both the target and the rig snap back, so the camera does not glide from the end point to
      // the start.
      _playerPosition = _initialPosition;
      transform.position = _initialPosition;
    }
  }
}
