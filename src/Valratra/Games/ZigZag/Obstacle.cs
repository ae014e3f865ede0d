/*
 * Notifies the player on the first trigger entry by a PlayerController and ignores later entries.
 * The flag is cleared on each enable, so a reused obstacle can hit again.
 */
using UnityEngine;

namespace Valratra.Games.ZigZag
{
  public class Obstacle : MonoBehaviour 
  {
    bool _hitted;
    void OnEnable()
    {
      _hitted = false;
    }
    void OnTriggerEnter(Collider other)
    {
      if(!_hitted)
      {
        PlayerController player = other.GetComponent<PlayerController>();
        if(player != null)
        {
          _hitted = true;
          player.ObstacleHit();
        }
      }
    }
  }
}
