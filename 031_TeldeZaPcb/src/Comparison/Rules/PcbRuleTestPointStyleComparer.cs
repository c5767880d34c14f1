/*
 * Describes how two test point style rules are compared. The constructor passes the parent
 * comparer and context to the base class, and GetKind gives every object a fixed kind string.
 * RegisterProperties lists each rule setting by a display name and a getter. Coordinate settings
 * also go through the parent's SizeConverter and get a metadata string from
 * DiffHelper.GetSizeStrFromCoord, while flags take a getter alone.
 */
using RT_PCB;
using System.Drawing;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Rule TestPoint style comparer
/// </summary>
internal class PcbRuleTestPointStyleComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_TestPointStyleRule
{
    /// <summary>
    /// Adds no state of its own; parent and context go straight to PcbRuleComparer.
    /// </summary>
    public PcbRuleTestPointStyleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    /// <summary>
    /// The kind is fixed and not read from the object, so every rule this comparer handles is
    /// reported as RuleTestPointStyle.
    /// </summary>
    protected override string GetKind(TObj obj)
    {
        return "RuleTestPointStyle";
    }

    public override void RegisterProperties()
    {
        // Base registration runs first, so whatever the base class registers comes ahead of the
        // test point settings below.
        base.RegisterProperties();

        // Each size setting names its getter twice: once as the value handed to SizeConverter, and
        // once inside the metadata lambda that builds its display string.
        RegisterProperty("MinSize", 
                obj => obj.GetState_MinSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinSize()));
        
        RegisterProperty("MaxSize", 
                obj => obj.GetState_MaxSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxSize()));
        
        RegisterProperty("PreferedSize", 
                obj => obj.GetState_PreferedSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_PreferedSize()));
        
        RegisterProperty("MinHoleSize", 
                obj => obj.GetState_MinHoleSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinHoleSize()));
        
        RegisterProperty("MaxHoleSize", 
                obj => obj.GetState_MaxHoleSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxHoleSize()));
        
        RegisterProperty("PreferedHoleSize", 
                obj => obj.GetState_PreferedHoleSize(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_PreferedHoleSize()));
        
        // UseGrid is a flag, so it takes only the getter, with no size converter or metadata
        // string.
        RegisterProperty("UseGrid", 
                obj => obj.GetState_UseGrid());
        
        // The registered name differs from the getter: GetState_MinSpacing is reported as
        // MinInterTestPointSpacing.
        RegisterProperty("MinInterTestPointSpacing", 
                obj => obj.GetState_MinSpacing(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinSpacing()));
        
        RegisterProperty("ComponentBodyClearance", 
                obj => obj.GetState_CompBodyClearance(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_CompBodyClearance()));
        
        RegisterProperty("BoardEdgeClearance", 
                obj => obj.GetState_BoardEdgeClearance(),
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BoardEdgeClearance()));

        // The allowed-side set is split into two booleans, one per side, so each side is checked
        // on its own; a set holding only eAllowTopSide gives TopSideAllowed true and
        // BottomSideAllowed false.
        RegisterProperty("TopSideAllowed", 
            obj => obj.GetState_AllowedSide().ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowTopSide));
        
        RegisterProperty("BottomSideAllowed", 
            obj => obj.GetState_AllowedSide().ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowBottomSide));
        
        RegisterProperty("DistanceToViaHoleCenter", 
            obj => obj.GetState_DistanceToViaHoleCenter(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_DistanceToViaHoleCenter()));
        
        RegisterProperty("DistanceToPadHoleCenter", 
            obj => obj.GetState_DistanceToPadHoleCenter(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_DistanceToPadHoleCenter()));
        
        // The origin's x and y become a System.Drawing.Point so that the parent's point comparer
        // and converter can be used; GetState_GridOrigin is called once per coordinate in both
        // lambdas.
        RegisterProperty("GridOrigin", 
            obj => new Point(obj.GetState_GridOrigin().x, obj.GetState_GridOrigin().y),
            comparer: Parent.CoordPointComparer,
            converter: Parent.CoordPointConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_GridOrigin().x, obj.GetState_GridOrigin().y));
        
        RegisterProperty("GridSize", 
            obj => obj.GetState_TestpointGrid(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord((obj.GetState_TestpointGrid())));
        
        RegisterProperty("GridTolerance", 
            obj => obj.GetState_GridTolerance(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord((obj.GetState_GridTolerance())));
        
        // Like UseGrid, this flag is registered with its getter only.
        RegisterProperty("TestPointUnderComponent", 
            obj => obj.GetState_TestpointUnderComponent());
    }
}
