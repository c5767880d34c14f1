using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps
{
    // The snaps an item offers to others (a plain list, searched one by one), which no file of the tree held: written
    // from its callers.
    public class DrawingItemSnapTargets
    {
        public DrawingItemSnapTargets(IEnumerable<DrawingSnapPrimitive> snaps)
        {
            Snaps = new List<DrawingSnapPrimitive>(snaps);
        }

        public DrawingItemSnapTargetsMode Mode => DrawingItemSnapTargetsMode.Simple;

        public List<DrawingSnapPrimitive> Snaps { get; }
    }
}
