/*
 * Registers data-to-PCB and PCB-to-data lambdas for four testpoint rule data types: assembly and
 * fabrication usage rules backed by IPCB_TestPointUsage, and assembly and fabrication style rules
 * backed by IPCB_TestPointStyleRule. Within each pair the assembly and fabrication bodies are
 * identical, so a change to one should be mirrored in the other. Two overloads of
 * GetTestpointKindByValid translate the valid-kind enum in each direction, mapping any unlisted
 * value to Both. The style lambdas keep the grid origin relative to the board origin on the data
 * side and absolute on the PCB side.
 */
using ConstraintsManager.Module.DataModels.Rules.Testpoints;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    /// <summary>
    /// Performs eight registrations, one write and one read lambda per data type. Each lambda casts
    /// the constraint directly, so it must receive a constraint of the matching interface or the
    /// cast throws.
    /// </summary>
    private static void CreateTestpointRuleTypeMapping()
    {
        RegisterDataToPcbMapping<AssemblyTestPointUsageData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_TestPointUsage)constraint;
                r.SetState_AllowMultipleOnNet(data.AllowMultiple);
                // Overload resolution picks the contract-to-PCB converter here because data.Kind
                // has the contract enum type; the read lambda below uses the other overload.
                r.SetState_Valid(GetTestpointKindByValid(data.Kind));
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<AssemblyTestPointUsageData>(
            (constraint, data, provider) =>
            {
                // Priority is read through r.Priority() on the usage interface, while the write
                // side sets it only through IPCB_Rule1.
                var r = (IPCB_TestPointUsage)constraint;
                data.Priority = r.Priority();
                data.Kind = GetTestpointKindByValid(r.GetState_Valid());
                data.AllowMultiple = r.GetState_AllowMultipleOnNet();
            });

        // Same body as the assembly usage mapping; both data types map onto the same interface in
        // the same way.
        RegisterDataToPcbMapping<FabricationTestPointUsageData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_TestPointUsage)constraint;
                r.SetState_AllowMultipleOnNet(data.AllowMultiple);
                r.SetState_Valid(GetTestpointKindByValid(data.Kind));
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<FabricationTestPointUsageData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_TestPointUsage)constraint;
                data.Priority = r.Priority();
                data.Kind = GetTestpointKindByValid(r.GetState_Valid());
                data.AllowMultiple = r.GetState_AllowMultipleOnNet();
            });

        // Writes every style setting. Priority comes first and is skipped if the constraint does
        // not implement IPCB_Rule1.
        RegisterDataToPcbMapping<AssemblyTestpointData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_TestPointStyleRule)constraint;
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);

                // Each size is converted and written as given; this lambda imposes no ordering
                // between minimum, preferred and maximum values.
                r.SetState_MinHoleSize( PcbHelper.ToPcbCoords(data.MinHole));
                r.SetState_MinSize( PcbHelper.ToPcbCoords(data.MinSize));
                r.SetState_MaxHoleSize( PcbHelper.ToPcbCoords(data.MaxHole));
                r.SetState_MaxSize( PcbHelper.ToPcbCoords(data.MaxSize));
                r.SetState_PreferedHoleSize( PcbHelper.ToPcbCoords(data.PreferredHole));
                r.SetState_PreferedSize( PcbHelper.ToPcbCoords(data.PreferredSize));
                r.SetState_UseGrid(data.UseGrid);
                
                TCoordPoint testpointGridOrigin =new TCoordPoint();
                // The board is read from the rule itself and dereferenced right away, so a null
                // board would throw NullReferenceException on the next line.
                var board = r.GetState_Board();
                // Data keeps the origin as an offset from the board origin, while the PCB side
                // stores it as an absolute point. For a GridOriginX of 100 mil and a board X
                // origin of B, x becomes ToPcbCoords(100 mil) + B.
                testpointGridOrigin.x = PcbHelper.ToPcbCoords(data.GridOriginX) + board.GetState_XOrigin();
                testpointGridOrigin.y = PcbHelper.ToPcbCoords(data.GridOriginY) + board.GetState_YOrigin();
                // The point is assembled fully before it is set, so both axes reach the rule in
                // one call.
                r.SetState_GridOrigin(testpointGridOrigin);
                // Grid size, tolerance and the clearances below are plain lengths and are not
                // shifted by the board origin.
                r.SetState_TestpointGrid( PcbHelper.ToPcbCoords(data.GridSize));
                r.SetState_GridTolerance( PcbHelper.ToPcbCoords(data.GridTolerance));
                r.SetState_TestpointUnderComponent(data.UnderComponent);
                r.SetState_CompBodyClearance( PcbHelper.ToPcbCoords(data.ComponentBodyClearance));
                r.SetState_BoardEdgeClearance( PcbHelper.ToPcbCoords(data.BoardEdgeClearance));
                r.SetState_DistanceToPadHoleCenter( PcbHelper.ToPcbCoords(data.DistanceToPadHole));
                r.SetState_DistanceToViaHoleCenter( PcbHelper.ToPcbCoords(data.DistanceToViaHole));
                r.SetState_MinSpacing( PcbHelper.ToPcbCoords(data.MinInterSpacing));

                // The allowed-side set starts empty and gains one entry per enabled flag. With
                // both flags false an empty set is written; with only UseTopSide true it holds
                // just Top.
                TTestpointAllowedSideSet allowedSide =new TTestpointAllowedSideSet();
                if (data.UseTopSide) allowedSide.Set(TTestpointAllowedSide.eAllowedSide_Top);
                if (data.UseBottomSide) allowedSide.Set(TTestpointAllowedSide.eAllowedSide_Bottom);
                r.SetState_AllowedSide(allowedSide);
            });
        RegisterPcbToDataMapping<AssemblyTestpointData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_TestPointStyleRule)constraint;
                // Reads mirror the writes: each coordinate comes back through CoordToMils times
                // Length.Mil, so a value written and read again returns as a length in mils.
                data.Priority = r.Priority();

                data.MinHole = PcbHelper.CoordToMils(r.GetState_MinHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MinSize = PcbHelper.CoordToMils(r.GetState_MinSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MaxHole = PcbHelper.CoordToMils(r.GetState_MaxHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MaxSize = PcbHelper.CoordToMils(r.GetState_MaxSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.PreferredHole = PcbHelper.CoordToMils(r.GetState_PreferedHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.PreferredSize = PcbHelper.CoordToMils(r.GetState_PreferedSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.UseGrid = r.GetState_UseGrid();

                // The stored origin is absolute, so it has to be combined with the board origin
                // read on the next line.
                var testpointGridOrigin = r.GetState_GridOrigin();
                var board = r.GetState_Board();
                // Subtracts the board origin to undo the shift applied on write. With an absolute
                // x of ToPcbCoords(100 mil) + B, this gives back 100 mil.
                data.GridOriginX = PcbHelper.CoordToMils(testpointGridOrigin.x - board.GetState_XOrigin())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridOriginY = PcbHelper.CoordToMils(testpointGridOrigin.y - board.GetState_YOrigin())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridSize = PcbHelper.CoordToMils(r.GetState_TestpointGrid())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridTolerance = PcbHelper.CoordToMils(r.GetState_GridTolerance())*Melnotro.Data.Dimensional.Length.Mil;
                data.UnderComponent = r.GetState_TestpointUnderComponent();
                data.ComponentBodyClearance = PcbHelper.CoordToMils(r.GetState_CompBodyClearance())*Melnotro.Data.Dimensional.Length.Mil;
                data.BoardEdgeClearance = PcbHelper.CoordToMils(r.GetState_BoardEdgeClearance())*Melnotro.Data.Dimensional.Length.Mil;
                data.DistanceToPadHole = PcbHelper.CoordToMils(r.GetState_DistanceToPadHoleCenter())*Melnotro.Data.Dimensional.Length.Mil;
                data.DistanceToViaHole = PcbHelper.CoordToMils(r.GetState_DistanceToViaHoleCenter())*Melnotro.Data.Dimensional.Length.Mil;
                data.MinInterSpacing = PcbHelper.CoordToMils(r.GetState_MinSpacing())*Melnotro.Data.Dimensional.Length.Mil;

                var allowedSide = r.GetState_AllowedSide();
                // Each flag is true only when the set contains that side, so an empty set reads as
                // both flags false.
                data.UseTopSide = allowedSide.ContainsValue(TTestpointAllowedSide.eAllowedSide_Top);
                data.UseBottomSide = allowedSide.ContainsValue(TTestpointAllowedSide.eAllowedSide_Bottom);
            });

            // Fabrication style mapping, line for line the same as the assembly style mapping
            // above, including the board-relative grid origin.
            RegisterDataToPcbMapping<FabricationTestpointData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_TestPointStyleRule)constraint;
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
                
                r.SetState_MinHoleSize( PcbHelper.ToPcbCoords(data.MinHole));
                r.SetState_MinSize( PcbHelper.ToPcbCoords(data.MinSize));
                r.SetState_MaxHoleSize( PcbHelper.ToPcbCoords(data.MaxHole));
                r.SetState_MaxSize( PcbHelper.ToPcbCoords(data.MaxSize));
                r.SetState_PreferedHoleSize( PcbHelper.ToPcbCoords(data.PreferredHole));
                r.SetState_PreferedSize( PcbHelper.ToPcbCoords(data.PreferredSize));
                r.SetState_UseGrid(data.UseGrid);
                
                TCoordPoint testpointGridOrigin =new TCoordPoint();
                var board = r.GetState_Board();
                testpointGridOrigin.x = PcbHelper.ToPcbCoords(data.GridOriginX) + board.GetState_XOrigin();
                testpointGridOrigin.y = PcbHelper.ToPcbCoords(data.GridOriginY) + board.GetState_YOrigin();
                r.SetState_GridOrigin(testpointGridOrigin);
                r.SetState_TestpointGrid( PcbHelper.ToPcbCoords(data.GridSize));
                r.SetState_GridTolerance( PcbHelper.ToPcbCoords(data.GridTolerance));
                r.SetState_TestpointUnderComponent(data.UnderComponent);
                r.SetState_CompBodyClearance( PcbHelper.ToPcbCoords(data.ComponentBodyClearance));
                r.SetState_BoardEdgeClearance( PcbHelper.ToPcbCoords(data.BoardEdgeClearance));
                r.SetState_DistanceToPadHoleCenter( PcbHelper.ToPcbCoords(data.DistanceToPadHole));
                r.SetState_DistanceToViaHoleCenter( PcbHelper.ToPcbCoords(data.DistanceToViaHole));
                r.SetState_MinSpacing( PcbHelper.ToPcbCoords(data.MinInterSpacing));

                TTestpointAllowedSideSet allowedSide =new TTestpointAllowedSideSet();
                if (data.UseTopSide) allowedSide.Set(TTestpointAllowedSide.eAllowedSide_Top);
                if (data.UseBottomSide) allowedSide.Set(TTestpointAllowedSide.eAllowedSide_Bottom);
                r.SetState_AllowedSide(allowedSide);
            });
        // Reverse of the fabrication write, identical to the assembly style read.
        RegisterPcbToDataMapping<FabricationTestpointData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_TestPointStyleRule)constraint;
                data.Priority = r.Priority();

                data.MinHole = PcbHelper.CoordToMils(r.GetState_MinHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MinSize = PcbHelper.CoordToMils(r.GetState_MinSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MaxHole = PcbHelper.CoordToMils(r.GetState_MaxHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.MaxSize = PcbHelper.CoordToMils(r.GetState_MaxSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.PreferredHole = PcbHelper.CoordToMils(r.GetState_PreferedHoleSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.PreferredSize = PcbHelper.CoordToMils(r.GetState_PreferedSize())*Melnotro.Data.Dimensional.Length.Mil;
                data.UseGrid = r.GetState_UseGrid();

                var testpointGridOrigin = r.GetState_GridOrigin();
                var board = r.GetState_Board();
                data.GridOriginX = PcbHelper.CoordToMils(testpointGridOrigin.x - board.GetState_XOrigin())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridOriginY = PcbHelper.CoordToMils(testpointGridOrigin.y - board.GetState_YOrigin())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridSize = PcbHelper.CoordToMils(r.GetState_TestpointGrid())*Melnotro.Data.Dimensional.Length.Mil;
                data.GridTolerance = PcbHelper.CoordToMils(r.GetState_GridTolerance())*Melnotro.Data.Dimensional.Length.Mil;
                data.UnderComponent = r.GetState_TestpointUnderComponent();
                data.ComponentBodyClearance = PcbHelper.CoordToMils(r.GetState_CompBodyClearance())*Melnotro.Data.Dimensional.Length.Mil;
                data.BoardEdgeClearance = PcbHelper.CoordToMils(r.GetState_BoardEdgeClearance())*Melnotro.Data.Dimensional.Length.Mil;
                data.DistanceToPadHole = PcbHelper.CoordToMils(r.GetState_DistanceToPadHoleCenter())*Melnotro.Data.Dimensional.Length.Mil;
                data.DistanceToViaHole = PcbHelper.CoordToMils(r.GetState_DistanceToViaHoleCenter())*Melnotro.Data.Dimensional.Length.Mil;
                data.MinInterSpacing = PcbHelper.CoordToMils(r.GetState_MinSpacing())*Melnotro.Data.Dimensional.Length.Mil;

                var allowedSide = r.GetState_AllowedSide();
                data.UseTopSide = allowedSide.ContainsValue(TTestpointAllowedSide.eAllowedSide_Top);
                data.UseBottomSide = allowedSide.ContainsValue(TTestpointAllowedSide.eAllowedSide_Bottom);
            });
    }

    /// <summary>
    /// Converts the PCB valid enum to the contract enum. Yes, No and Preferred map one to one, and
    /// every other value, eTestPointValid_Both included, falls to Both.
    /// </summary>
    private static Contracts.DataModels.Rules.Testpoints.TestpointValidKind GetTestpointKindByValid(
        TTestpointValid valid)
    {
        switch (valid)
        {
            case TTestpointValid.eTestPointValid_Yes:
                return Contracts.DataModels.Rules.Testpoints.TestpointValidKind.Yes;
            case TTestpointValid.eTestPointValid_No:
                return Contracts.DataModels.Rules.Testpoints.TestpointValidKind.No;
            case TTestpointValid.eTestPointValid_Preferred:
                return Contracts.DataModels.Rules.Testpoints.TestpointValidKind.Preferred;
            // The default also catches any value outside the declared members, so an unexpected
            // PCB value is read as Both rather than throwing.
            default:
                return Contracts.DataModels.Rules.Testpoints.TestpointValidKind.Both;
        }
    }

    /// <summary>
    /// Converts the contract enum to the PCB enum using the same three direct cases, with Both as
    /// the fallback. As a result Yes, No, Preferred and Both each survive a round trip through both
    /// overloads.
    /// </summary>
    private static TTestpointValid GetTestpointKindByValid(Contracts.DataModels.Rules.Testpoints.TestpointValidKind valid)
    {
        switch (valid)
        {
            case Contracts.DataModels.Rules.Testpoints.TestpointValidKind.Yes:
                return TTestpointValid.eTestPointValid_Yes ;
            case Contracts.DataModels.Rules.Testpoints.TestpointValidKind.No:
                return TTestpointValid.eTestPointValid_No;
            case Contracts.DataModels.Rules.Testpoints.TestpointValidKind.Preferred:
                return TTestpointValid.eTestPointValid_Preferred;
            // Any contract value other than Yes, No and Preferred, including out-of-range casts,
            // becomes eTestPointValid_Both.
            default:
                return TTestpointValid.eTestPointValid_Both;
        }
    }
}
