using PCB;

namespace PatternsGen.Classes.Tools;

/// <summary>
///     A class that is being used in <see cref="MergeTool" /> to merge patterns.
/// </summary>
internal class MergeToolHelper
{
    private readonly List<IPCB_Primitive> primitives = [];

    /// <summary>
    /// Read-only reference; callers change the list contents directly.
    /// </summary>
    public List<IPCB_Primitive> Primitives
    {
        get
        {
            return primitives;
        }
    }

    /// <summary>
    ///     Gets or sets original contour made of region primitive.
    /// </summary>
    public IPCB_GeometricPolygon PolyOriginal { get; set; }

    /// <summary>
    ///     Gets or sets expanded contour:
    ///     dielectric prims are expanded by merge gap,
    ///     other primitives are expanded by max expansion in net inculding the
    ///     given primitive.
    /// </summary>
    public IPCB_GeometricPolygon PolyExpanded { get; set; }

    /// <summary>
    ///     Gets or sets dielectric layer, primitives are on.
    ///     It is required to build the rule to check, to produce appropriate
    ///     for right maximum expand search.
    /// </summary>
    public V7_Layer Layer { get; set; }
}
