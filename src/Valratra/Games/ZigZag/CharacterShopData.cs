/*
 * Holds a shop character's name and price as public serialized fields on a scene object.
 */
using UnityEngine;

namespace Valratra.Games.ZigZag
{
  public class CharacterShopData : MonoBehaviour 
  {
    public string Name;
    public int Price;
  }
}
