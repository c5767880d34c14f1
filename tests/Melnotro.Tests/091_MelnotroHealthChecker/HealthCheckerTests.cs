/*
 * Runs two PCB health checks directly on host objects built from answer tables. The zero area
 * check gets one region and returns either a record with one violation or null. The drill span
 * check gets a via together with a common context listing the stack's drill pairs. It reports the
 * via when no listed pair has the via's start and stop layers, in either order, with the same
 * micro via kind. Counter holes are skipped.
 */
using System;
using System.Collections.Generic;
using Basic;
using Melnotro.HealthChecker;
using Melnotro.HealthChecker.HealthChecks;
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.Tests.GalroZo;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using Xunit;

namespace Melnotro.Tests.HealthChecker
{
    /// <summary>
    /// Part 091, the PCB health checks. The native PCB editor asks its health check manager for
    /// them; here the checks run on host objects the tests make: the rules of the checks themselves.
    /// </summary>
    public class HealthCheckerTests
    {
        /// <summary>
        /// The region also exposes IAgileObject, since the check takes that type; only its area and
        /// polygon membership are answered.
        /// </summary>
        private static IPCB_Region2 Region(long area, bool inPolygon = false) =>
            HostObject.Of<IPCB_Region2>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Area"] = _ => area,
                ["GetState_InPolygon"] = _ => inPolygon,
            }, typeof(IAgileObject));

        [Fact]
        public void A_user_region_without_area_is_one_violation_and_others_are_none()
        {
            var check = new ZeroAreaRegionsCheck();

            var record = check.Check((IAgileObject)Region(0));

            Assert.NotNull(record);
            Assert.Equal(THealthCheckId.eHealthCheckZeroAreaRegions, record.GetCheckId());
            // A zero-area region yields one violation under the zero area regions id; any nonzero
            // area, such as 25, yields no record at all.
            Assert.Equal(1, record.GetViolationsCount());
            Assert.Null(check.Check((IAgileObject)Region(25)));
            // A polygon's region is no user region.
            Assert.Null(check.Check((IAgileObject)Region(0, inPolygon: true)));
            // What is no region is not checked.
            Assert.Null(check.Check(HostObject.Of<IAgileObject>(new Dictionary<string, Func<object[], object>>())));
        }

        private static TV7_Layer Layer(uint id) => new TV7_Layer { ID = id };

        /// <summary>
        /// A drill pair as the layer stack defines it: start and stop layers by id, and whether it
        /// is a micro via.
        /// </summary>
        private static IDrillPairInfo StackPair(uint start, uint stop, bool microVia) =>
            HostObject.Of<IDrillPairInfo>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_StartLayerId"] = _ => Layer(start),
                ["GetState_StopLayerId"] = _ => Layer(stop),
                ["GetState_IsMicroVia"] = _ => microVia,
            });

        /// <summary>
        /// A board layer object answering only its layer id, as a via's drill layer pair hands it
        /// out.
        /// </summary>
        private static IPCB_LayerObject LayerObject(uint id) =>
            HostObject.Of<IPCB_LayerObject>(new Dictionary<string, Func<object[], object>> { ["V7_LayerID"] = _ => Layer(id) });

        /// <summary>
        /// A via whose drill layer pair runs from start to stop with the given pair type; the
        /// counter hole flag decides whether it is checked at all.
        /// </summary>
        private static PCBInterfaces.IPCB_Via2 Via(uint start, uint stop, TDrillLayerPairType type, bool counterHole = false)
        {
            var pair = HostObject.Of<IPCB_DrillLayerPair>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_StartLayer"] = _ => LayerObject(start),
                ["GetState_StopLayer"] = _ => LayerObject(stop),
                ["GetState_DrillLayerPairType"] = _ => type,
            });
            return HostObject.Of<PCBInterfaces.IPCB_Via2>(new Dictionary<string, Func<object[], object>>
            {
                ["IsCounterHole"] = _ => counterHole,
                ["FindDrillLayerPair"] = _ => pair,
            }, typeof(IAgileObject));
        }

        [Fact]
        public void A_via_counts_when_no_layer_stack_defines_its_drill_span_either_way_round()
        {
            var check = new ViaNoDrillSpanCheck();
            // The stack defines a micro via pair from layer 1 to 2 and a regular pair from 1 to
            // 32.
            var stacks = new ViaNoDrillSpanCheck.CommonContext(new List<DrillPairWrapper>
            {
                new DrillPairWrapper(StackPair(1, 2, microVia: true)),
                new DrillPairWrapper(StackPair(1, 32, microVia: false)),
            });

            // A null record counts as zero violations.
            int Count(PCBInterfaces.IPCB_Via2 via) => check.Check((IAgileObject)via, stacks)?.GetViolationsCount() ?? 0;

            // 2 to 1 matches the micro pair 1 to 2 reversed; 1 to 32 matches the regular pair
            // directly.
            Assert.Equal(0, Count(Via(2, 1, TDrillLayerPairType.MicroViaDrill)));
            Assert.Equal(0, Count(Via(1, 32, TDrillLayerPairType.Regular)));
            // The same span drilled as another kind is not defined.
            Assert.Equal(1, Count(Via(1, 2, TDrillLayerPairType.Regular)));
            // No stack pair runs between 2 and 32, so this via is reported once.
            Assert.Equal(1, Count(Via(2, 32, TDrillLayerPairType.Regular)));
            // Counter holes are never reported.
            Assert.Equal(0, Count(Via(2, 32, TDrillLayerPairType.Regular, counterHole: true)));
        }
    }
}
