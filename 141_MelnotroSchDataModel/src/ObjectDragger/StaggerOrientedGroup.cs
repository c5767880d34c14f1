/*
 * Mutable per-orientation stagger settings. WireHalfBendFunctionality reads Offset, MaxOffset,
 * OriginalDirection and DisableStep from it.
 */
namespace Melnotro.Sch.DataModel.ObjectDragger;

public class StaggerOrientedGroup
{
    public int Offset { get; set; }
    public int KeptConstHotSpotDirectionOrig { get; set; }
    public int SecondSegmentDirection { get; set; }
    public int MaxOffset { get; set; }
    public int StartMinDelta { get; set; }
    public int EndMinDelta { get; set; }
    public int StartMaxDelta { get; set; }
    public int EndMaxDelta { get; set; }
    public int OriginalDirection { get; set; }
    /// <summary>
    /// When this is set on both the X and Y groups, the half bend uses the wire's own midpoint with
    /// no offset.
    /// </summary>
    public bool DisableStep { get; set; }
}
