/*
 * Each LateUpdate, after other scripts have moved the object, puts the chosen world axes back to
 * their Awake values. For example, with X frozen at 2, X stays 2 while Y and Z follow.
 */
using UnityEngine;

namespace Valratra.Utils
{
  public class FreezePosition : MonoBehaviour 
  {
    [SerializeField]
    bool _freezeX;
    [SerializeField]
    bool _freezeY;
    [SerializeField]
    bool _freezeZ;
    Vector3 _initialPosition;
    void Awake()
    {
      _initialPosition = transform.position;
    }
    void LateUpdate()
    {
      Vector3 position = transform.position;

      if(_freezeX)
        position.x = _initialPosition.x;
      if(_freezeY)
        position.y = _initialPosition.y;
      if(_freezeZ)
        position.z = _initialPosition.z;

      transform.position = position;
    }
  } 
}
