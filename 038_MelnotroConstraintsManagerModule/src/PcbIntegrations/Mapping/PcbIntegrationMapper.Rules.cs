/*
 * Registers paired converters between the module's rule data objects and PCB constraint objects,
 * for SMD pad rules and for testpoint usage and style rules. Each rule type gets a data-to-PCB
 * lambda, which casts the untyped constraint to its specific interface and writes fields, and a
 * PCB-to-data lambda, which reads them back and also copies the constraint's priority into
 * InternalPriority. Lengths go out through PcbHelper.ToPCBCoords and come back through CoordToMils
 * multiplied by Length.Mil. The grid origin is kept relative to the board origin in the data but
 * absolute on the constraint. The two Create methods only register lambdas; no conversion runs
 * until a registered mapping is invoked.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;

public partial class PcbIntegrationMapper
{
    /// <summary>
    /// Registers four data/constraint pairs: SMD entry, neck-down, SMD-to-corner and SMD-to-plane.
    /// Each lambda casts the constraint to one interface, so passing a constraint of another rule
    /// kind throws InvalidCastException at the cast instead of writing wrong fields.
    /// </summary>
    private static void CreateSMTRuleTypeMapping()
    {
        RegisterDataToPcbMapping<SMDEntryData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDPADEntryConstraint)constraint;
            // The three entry flags are written independently, so any combination, including all
            // false, is passed through as is.
            c.SetState_Can_AnyAngle(data.AnyAngel);
            c.SetState_Can_Corner(data.Corner);
            c.SetState_Can_Side(data.Side);
        });
        RegisterPcbToDataMapping<SMDEntryData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDPADEntryConstraint)constraint;
            // Priority is only read back into the data and never written by the data-to-PCB
            // lambdas, so the constraint side keeps ownership of rule ordering.
            data.InternalPriority = (uint)c.Priority();
            data.AnyAngel = c.GetState_Can_AnyAngle();
            data.Corner = c.GetState_Can_Corner();
            data.Side = c.GetState_Can_Side();
        }); 
        RegisterDataToPcbMapping<SMDNeckDownData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDNeckDownConstraint)constraint;
            // Whatever number the percent value holds is passed unchanged, and the reverse lambda
            // wraps the same number in a new RelativePercentValue, so a value of 50 comes back as
            // 50.
            c.SetState_Percent(data.NeckDown.Value);
        });
        RegisterPcbToDataMapping<SMDNeckDownData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDNeckDownConstraint)constraint;
            data.InternalPriority = (uint)c.Priority();
            data.NeckDown = new RelativePercentValue(c.GetState_Percent());
        });  
        RegisterDataToPcbMapping<SMDToCornerData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDToCornerConstraint)constraint;
            // The length is converted to the PCB's internal coordinate units before it is stored;
            // the reverse lambda undoes this through mils.
            c.SetState_Distance(PcbHelper.ToPCBCoords(data.Distance));
        });
        RegisterPcbToDataMapping<SMDToCornerData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDToCornerConstraint)constraint;
            data.InternalPriority = (uint)c.Priority();
            // CoordToMils yields a plain mil count and multiplying by Length.Mil turns it back
            // into a length quantity, the inverse of ToPCBCoords on the way out.
            data.Distance = CoordToMils(c.GetState_Distance()) * Length.Mil;
        });
        RegisterDataToPcbMapping<SMDToPlaneData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDToPlaneConstraint)constraint;
            c.SetState_Distance(PcbHelper.ToPCBCoords(data.Distance));
        });
        RegisterPcbToDataMapping<SMDToPlaneData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_SMDToPlaneConstraint)constraint;
            data.InternalPriority = (uint)c.Priority();
            // Same distance round trip as the corner rule, on a different constraint interface.
            data.Distance = CoordToMils(c.GetState_Distance()) * Length.Mil;
        }); 
    }

    /// <summary>
    /// Registers usage and style mappings for both the assembly and the fabrication variants; each
    /// variant pair has the same body and talks to the same PCB interfaces, so a change to one must
    /// be copied to the other.
    /// </summary>
    private static void CreateTestpointRuleTypeMapping()
    {
        RegisterDataToPcbMapping<AssemblyTestPointUsageData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointUsage)constraint;
            c.SetState_AllowMultipleOnNet(data.AllowMultiple);
            // Overload resolution picks the GetTestpointKindByValid that takes a
            // TestpointValidKind, which returns the PCB enum expected here.
            c.SetState_Valid(GetTestpointKindByValid(data.Kind));
        });
        RegisterPcbToDataMapping<AssemblyTestPointUsageData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointUsage)constraint;
            data.InternalPriority = (uint)c.Priority();
            // Here the argument is the PCB enum, so the other overload runs and returns the
            // module's TestpointValidKind.
            data.Kind = GetTestpointKindByValid(c.GetState_Valid());
            data.AllowMultiple = c.GetState_AllowMultipleOnNet();
        });
        RegisterDataToPcbMapping<FabricationTestPointUsageData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointUsage)constraint;
            c.SetState_AllowMultipleOnNet(data.AllowMultiple);
            c.SetState_Valid(GetTestpointKindByValid(data.Kind));
        });
        RegisterPcbToDataMapping<FabricationTestPointUsageData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointUsage)constraint;
            data.InternalPriority = (uint)c.Priority();
            data.Kind = GetTestpointKindByValid(c.GetState_Valid());
            data.AllowMultiple = c.GetState_AllowMultipleOnNet();
        });


        // Writes every field of the style rule: hole and pad size limits, grid settings,
        // clearances and the allowed sides.
        RegisterDataToPcbMapping<AssemblyTestpointData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointStyleRule)constraint;
            c.SetState_MinHoleSize(PcbHelper.ToPCBCoords(data.MinHole));
            c.SetState_MinSize(PcbHelper.ToPCBCoords(data.MinSize));
            c.SetState_MaxHoleSize(PcbHelper.ToPCBCoords(data.MaxHole));
            c.SetState_MaxSize(PcbHelper.ToPCBCoords(data.MaxSize));
            c.SetState_PreferedHoleSize(PcbHelper.ToPCBCoords(data.PreferredHole));
            c.SetState_PreferedSize(PcbHelper.ToPCBCoords(data.PreferredSize));

            c.SetState_UseGrid(data.UseGrid);
            // The origin struct is filled field by field from the data plus the board origin, then
            // handed to the constraint in one call.
            RT_PCB.TCoordPoint orign = new();
            var board = c.GetState_Board();
            // The data holds the grid origin relative to the board origin, while the constraint
            // holds it absolute. If GridOriginX converts to 1000 coordinate units and the board X
            // origin is B, the constraint gets 1000 + B; the reverse lambda subtracts B again.
            orign.x = PcbHelper.ToPCBCoords(data.GridOriginX) + board.GetState_XOrigin();
            orign.y = PcbHelper.ToPCBCoords(data.GridOriginY) + board.GetState_YOrigin();
            c.SetState_GridOrigin(orign);
            // Grid size and tolerance are plain lengths, so unlike the origin they are not offset
            // by the board origin.
            c.SetState_TestpointGrid(PcbHelper.ToPCBCoords(data.GridSize));
            c.SetState_GridTolerance(PcbHelper.ToPCBCoords(data.GridTolerance));

            c.SetState_TestpointUnderComponent(data.UnderComponent);
            c.SetState_CompBodyClearance(PcbHelper.ToPCBCoords(data.ComponentBodyClearance));
            c.SetState_BoardEdgeClearance(PcbHelper.ToPCBCoords(data.BoardEdgeClearance));
            c.SetState_DistanceToPadHoleCenter(PcbHelper.ToPCBCoords(data.DistanceToPadHole));
            c.SetState_DistanceToViaHoleCenter(PcbHelper.ToPCBCoords(data.DistanceToViaHole));
            c.SetState_MinSpacing(PcbHelper.ToPCBCoords(data.MinInterSpacing));
            // The side set starts empty and each flag only adds a side, so with both flags false
            // an empty set is stored, and with both true it holds both sides.
            RT_PCB.TTestpointAllowedSideSet sideSet = new();
            if (data.UseTopSide)
            {
                sideSet.Set(RT_PCB.TTestpointAllowedSide.eAllowTopSide);
            }
            if (data.UseBottomSide)
            {
                sideSet.Set(RT_PCB.TTestpointAllowedSide.eAllowBottomSide);
            }
            c.SetState_AllowedSide(sideSet);

        });
        RegisterPcbToDataMapping<AssemblyTestpointData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointStyleRule)constraint;
            data.InternalPriority = (uint)c.Priority();
            data.MinHole = CoordToMils(c.GetState_MinHoleSize()) * Length.Mil;
            data.MinSize = CoordToMils(c.GetState_MinSize()) * Length.Mil;
            data.MaxHole = CoordToMils(c.GetState_MaxHoleSize()) * Length.Mil;
            data.MaxSize = CoordToMils(c.GetState_MaxSize()) * Length.Mil;
            data.PreferredHole = CoordToMils(c.GetState_PreferedHoleSize()) * Length.Mil;
            data.PreferredSize = CoordToMils(c.GetState_PreferedSize()) * Length.Mil;

            data.UseGrid = c.GetState_UseGrid();
            // The stored origin is absolute, so the board origin read from the same constraint is
            // subtracted before conversion to keep the data relative.
            RT_PCB.TCoordPoint orign = c.GetState_GridOrigin();
            var board = c.GetState_Board();
            data.GridOriginX = CoordToMils(orign.x - board.GetState_XOrigin())  * Length.Mil;
            data.GridOriginY = CoordToMils(orign.y - board.GetState_YOrigin()) * Length.Mil;
            data.GridSize = CoordToMils(c.GetState_TestpointGrid()) * Length.Mil;
            data.GridTolerance = CoordToMils(c.GetState_GridTolerance()) * Length.Mil;

            data.UnderComponent = c.GetState_TestpointUnderComponent();
            data.ComponentBodyClearance = CoordToMils(c.GetState_CompBodyClearance()) * Length.Mil;
            data.BoardEdgeClearance = CoordToMils(c.GetState_BoardEdgeClearance()) * Length.Mil;
            data.DistanceToPadHole = CoordToMils(c.GetState_DistanceToPadHoleCenter()) * Length.Mil;
            data.DistanceToViaHole = CoordToMils(c.GetState_DistanceToViaHoleCenter()) * Length.Mil;
            data.MinInterSpacing = CoordToMils(c.GetState_MinSpacing()) * Length.Mil;
            // Each side is tested separately with ContainsValue, so an empty set reads back as
            // both flags false, matching how the set was built.
            RT_PCB.TTestpointAllowedSideSet sideSet = c.GetState_AllowedSide();
            data.UseTopSide = sideSet.ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowTopSide);
            data.UseBottomSide = sideSet.ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowBottomSide);
        });
        // Fabrication style mapping, identical to the assembly one but registered for
        // FabricationTestpointData.
        RegisterDataToPcbMapping<FabricationTestpointData>((data, constraint, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointStyleRule)constraint;
            c.SetState_MinHoleSize(PcbHelper.ToPCBCoords(data.MinHole));
            c.SetState_MinSize(PcbHelper.ToPCBCoords(data.MinSize));
            c.SetState_MaxHoleSize(PcbHelper.ToPCBCoords(data.MaxHole));
            c.SetState_MaxSize(PcbHelper.ToPCBCoords(data.MaxSize));
            c.SetState_PreferedHoleSize(PcbHelper.ToPCBCoords(data.PreferredHole));
            c.SetState_PreferedSize(PcbHelper.ToPCBCoords(data.PreferredSize));

            c.SetState_UseGrid(data.UseGrid);
            RT_PCB.TCoordPoint orign = new();
            var board = c.GetState_Board();
            orign.x = PcbHelper.ToPCBCoords(data.GridOriginX) + board.GetState_XOrigin();
            orign.y = PcbHelper.ToPCBCoords(data.GridOriginY) + board.GetState_YOrigin();
            c.SetState_GridOrigin(orign);
            c.SetState_TestpointGrid(PcbHelper.ToPCBCoords(data.GridSize));
            c.SetState_GridTolerance(PcbHelper.ToPCBCoords(data.GridTolerance));

            c.SetState_TestpointUnderComponent(data.UnderComponent);
            c.SetState_CompBodyClearance(PcbHelper.ToPCBCoords(data.ComponentBodyClearance));
            c.SetState_BoardEdgeClearance(PcbHelper.ToPCBCoords(data.BoardEdgeClearance));
            c.SetState_DistanceToPadHoleCenter(PcbHelper.ToPCBCoords(data.DistanceToPadHole));
            c.SetState_DistanceToViaHoleCenter(PcbHelper.ToPCBCoords(data.DistanceToViaHole));
            c.SetState_MinSpacing(PcbHelper.ToPCBCoords(data.MinInterSpacing));
            RT_PCB.TTestpointAllowedSideSet sideSet = new();
            if (data.UseTopSide)
            {
                sideSet.Set(RT_PCB.TTestpointAllowedSide.eAllowTopSide);
            }
            if (data.UseBottomSide)
            {
                sideSet.Set(RT_PCB.TTestpointAllowedSide.eAllowBottomSide);
            }
            c.SetState_AllowedSide(sideSet);

        });
        // Reverse of the fabrication style mapping, with the same board-relative origin handling
        // as the assembly variant.
        RegisterPcbToDataMapping<FabricationTestpointData>((constraint, data, provider) =>
        {
            var c = (RT_PCB.IPCB_TestPointStyleRule)constraint;
            data.InternalPriority = (uint)c.Priority();
            data.MinHole = CoordToMils(c.GetState_MinHoleSize()) * Length.Mil;
            data.MinSize = CoordToMils(c.GetState_MinSize()) * Length.Mil;
            data.MaxHole = CoordToMils(c.GetState_MaxHoleSize()) * Length.Mil;
            data.MaxSize = CoordToMils(c.GetState_MaxSize()) * Length.Mil;
            data.PreferredHole = CoordToMils(c.GetState_PreferedHoleSize()) * Length.Mil;
            data.PreferredSize = CoordToMils(c.GetState_PreferedSize()) * Length.Mil;

            data.UseGrid = c.GetState_UseGrid();
            RT_PCB.TCoordPoint orign = c.GetState_GridOrigin();
            var board = c.GetState_Board();
            data.GridOriginX = CoordToMils(orign.x - board.GetState_XOrigin()) * Length.Mil;
            data.GridOriginY = CoordToMils(orign.y - board.GetState_YOrigin()) * Length.Mil;
            data.GridSize = CoordToMils(c.GetState_TestpointGrid()) * Length.Mil;
            data.GridTolerance = CoordToMils(c.GetState_GridTolerance()) * Length.Mil;

            data.UnderComponent = c.GetState_TestpointUnderComponent();
            data.ComponentBodyClearance = CoordToMils(c.GetState_CompBodyClearance()) * Length.Mil;
            data.BoardEdgeClearance = CoordToMils(c.GetState_BoardEdgeClearance()) * Length.Mil;
            data.DistanceToPadHole = CoordToMils(c.GetState_DistanceToPadHoleCenter()) * Length.Mil;
            data.DistanceToViaHole = CoordToMils(c.GetState_DistanceToViaHoleCenter()) * Length.Mil;
            data.MinInterSpacing = CoordToMils(c.GetState_MinSpacing()) * Length.Mil;
            RT_PCB.TTestpointAllowedSideSet sideSet = c.GetState_AllowedSide();
            data.UseTopSide = sideSet.ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowTopSide);
            data.UseBottomSide = sideSet.ContainsValue(RT_PCB.TTestpointAllowedSide.eAllowBottomSide);
        });

    }

    /// <summary>
    /// Maps the PCB validity enum to the module kind: No, Top and Bottom match one to one, and
    /// every other value, including the PCB's Any, falls to TestpointValidKind.Any.
    /// </summary>
    private static TestpointValidKind GetTestpointKindByValid(RT_PCB.TTestpointValid valid)
    {
        return valid switch
        {
            RT_PCB.TTestpointValid.eTestpointValid_No => TestpointValidKind.No,
            RT_PCB.TTestpointValid.eTestpointValid_Top => TestpointValidKind.Top,
            RT_PCB.TTestpointValid.eTestpointValid_Bottom => TestpointValidKind.Bottom,
            _ => TestpointValidKind.Any
        };
    }
    /// <summary>
    /// Reverse mapping: No, Top and Bottom match one to one and any other kind becomes
    /// eTestpointValid_Any, so these four values round-trip through both overloads unchanged.
    /// </summary>
    private static RT_PCB.TTestpointValid GetTestpointKindByValid(TestpointValidKind valid)
    {
        return valid switch
        {
            TestpointValidKind.No => RT_PCB.TTestpointValid.eTestpointValid_No,
            TestpointValidKind.Top => RT_PCB.TTestpointValid.eTestpointValid_Top,
            TestpointValidKind.Bottom => RT_PCB.TTestpointValid.eTestpointValid_Bottom,
            _ => RT_PCB.TTestpointValid.eTestpointValid_Any
        };
    }
}
