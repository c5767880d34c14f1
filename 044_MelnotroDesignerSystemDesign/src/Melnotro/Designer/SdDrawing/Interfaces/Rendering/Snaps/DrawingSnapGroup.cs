/*
 * Holds a set of snap primitives together with a quad tree of the same primitive type, both set by
 * the caller.
 */
using Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using System.Collections.Generic;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;

public class DrawingSnapGroup
{
    public QuadTree<DrawingSnapPrimitive> SnapsPartitioningTree { get; set; }
    public IEnumerable<DrawingSnapPrimitive> Snaps { get; set; }
}
