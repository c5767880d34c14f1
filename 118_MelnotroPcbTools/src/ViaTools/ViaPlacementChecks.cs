using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using DataModelUtils = Melnotro.Pcb.DataModel.Common.Utils;

namespace Melnotro.Pcb.Tools.ViaTools
{
    /// <summary>
    /// Whether a via may stand where a tool puts it: no clearance rule of the board is broken by
    /// it (the vias placed before it are on the board already and count too).
    /// </summary>
    internal static class ViaPlacementChecks
    {
        public static bool KeepsClearances(Via via)
        {
            var report = new ViolationReport(new TRuleSet(TRuleKind.eClearanceRule), 0, false, true, false) { MaxViolationCount = 1 };
            report.ReportViolationsForPrimitive(via, true, new ViolationReportDefs.TReportOptionSet(ViolationReportDefs.TReportOption.eReportOption_NoDisplay));
            return report.TotalViolationCount == 0;
        }
    }

    public partial class ViaFencingShieldingPlacer
    {
        /// <summary>
        /// A via of a span may be placed when it keeps every clearance (to the shielded objects,
        /// the board's other copper and the vias of lower spans placed at this spot).
        /// </summary>
        private bool CanPlaceVia(Via newVia, IEnumerable<Primitive> primsToShield, int maxClearance, List<Via> curViaShieldArray)
            => ViaPlacementChecks.KeepsClearances(newVia);
    }

    public partial class ViaShieldingPlacer
    {
        /// <summary>
        /// Places a copy of the template via on the shielding's via net at the point when it keeps
        /// every clearance, and keeps it for the union.
        /// </summary>
        private void PlaceVia(int x, int y)
        {
            var board = DataModelUtils.ConvertPrimitive<Board>(Options.GetState_Board());
            var template = DataModelUtils.ConvertPrimitive<Primitive>(Options.GetState_TemplateVia()) as Via;
            if (board == null || template == null)
                return;
            var via = template.Replicate(TCopyMode.rmData) as Via;
            via.OwnerBoard = board;
            via.x = x;
            via.y = y;
            via.vNet = DataModelUtils.ConvertPrimitive<Group>(Options.GetState_ViaNet());
            via.UnionIndex = unionIndex;
            if (!ViaPlacementChecks.KeepsClearances(via))
                return;
            board.RegisterWithPrimaryWarehouse(via);
            prims.Insert(via);
            LastVia = prims.Count() - 1;
        }

        /// <summary>
        /// A polygon is merged through its pieces, as a net is.
        /// </summary>
        private void DoPolyProcess(IPCB_Primitive prim, bool forLayers, int additionalValue)
            => DoNetProcess(DataModelUtils.ConvertPrimitive<Primitive>(prim), forLayers, additionalValue);
    }

    public partial class OverlappingPolygonCreator
    {
        /// <summary>
        /// The net's copper a pour is made of: the pieces of its polygons and its fills.
        /// </summary>
        private List<Primitive> CollectPourablePolygons(Net net)
        {
            var result = new List<Primitive>();
            net?.ProcessItems((Primitive p) =>
            {
                if (p.vPolygon != null || p is Fill)
                    result.Add(p);
            }, DataModelUtils.AllObjects);
            return result;
        }
    }
}
