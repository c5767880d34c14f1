/*
 * Holds a fabrication test point rule with the same nineteen settable values as the assembly rule.
 * It is a separate type so that RuleType can report FabricationTestpoint, and the two types share
 * no code, so a member added to one is not on the other. Each value is stored as set, with no link
 * between the minimum, preferred and maximum values or between UseGrid and the grid values.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Testpoints;

/// <summary>
/// Rule data for fabrication test points, with the same members as the assembly test point rule.
/// </summary>
public class FabricationTestpointData : RuleData, IFabricationTestpointData
{
    public override RuleType RuleType => RuleType.FabricationTestpoint;

    public LengthValue MinSize { get; set; }
    public LengthValue MinHole { get; set; }
    public LengthValue MaxSize { get; set; }
    public LengthValue MaxHole { get; set; }
    public LengthValue PreferredSize { get; set; }
    public LengthValue PreferredHole { get; set; }
    public bool UseGrid { get; set; }
    public LengthValue GridOriginX { get; set; }
    public LengthValue GridOriginY { get; set; }
    public LengthValue GridSize { get; set; }
    public LengthValue GridTolerance { get; set; }
    public bool UnderComponent { get; set; }
    public bool UseTopSide { get; set; }
    public bool UseBottomSide { get; set; }
    public LengthValue MinInterSpacing { get; set; }
    public LengthValue ComponentBodyClearance { get; set; }
    public LengthValue BoardEdgeClearance { get; set; }
    public LengthValue DistanceToPadHole { get; set; }
    public LengthValue DistanceToViaHole { get; set; }
}
