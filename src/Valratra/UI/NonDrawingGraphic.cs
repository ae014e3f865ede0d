/*
 * A UI Graphic that draws nothing: it clears its mesh and ignores dirty marks, yet it still takes
 * part as a raycast target.
 */
using UnityEngine.UI;

namespace Valratra.UI
{
  public class NonDrawingGraphic : Graphic {
    public override void SetMaterialDirty() { }
    public override void SetVerticesDirty() { }
     
    protected override void OnPopulateMesh(VertexHelper vh)
    { 
      vh.Clear(); 
    }
  }
}
