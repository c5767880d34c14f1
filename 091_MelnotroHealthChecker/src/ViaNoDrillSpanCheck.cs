/*
 * Counts vias whose drill layer pair is not defined in any layer stack of the layer stack manager.
 * The dynamic context getter gathers drill pairs from the board's default stack and from each
 * indexed stack into a CommonContext. GetViolationsCount then checks each via's pair against that
 * context. If the manager or its provider is missing, the getter returns null, and counting a via
 * that is not a counter-hole then throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;
using Melnotro.HealthChecker.HealthChecks.Common;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.HealthChecker
{
    public class ViaNoDrillSpanCheck : HealthCheckPrimitiveBase, IDynamicContextGetter
    {
        public class CommonContext : IHealthCheckCommonContext
        {
            private readonly List<DrillPairWrapper> drillPairs;

            public CommonContext(List<DrillPairWrapper> argDrillPairs)
            {
                if (argDrillPairs == null)
                    throw new ArgumentNullException("argDrillPairs");

                drillPairs = argDrillPairs;
            }
            public bool IsInLayerStackManager(IPCB_DrillLayerPair argLayerPair)
            {
                // List.Contains uses Equals, so a match depends on how DrillPairWrapper compares a
                // wrapped board pair with a wrapped stack pair.
                return drillPairs.Contains(new DrillPairWrapper(argLayerPair));
            }
        }

        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckViaNoDrillSpan;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Via.NoDrillSpan";
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is PCBInterfaces.IPCB_Via2;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive,
                                                  IHealthCheckCommonContext argContext,
                                                  IHealthCheckUniqueContext argUniqueContext)
        {
            var via = argPrimitive as PCBInterfaces.IPCB_Via2;

            // This returns before the context is read, so counter-hole vias pass even when the
            // context is missing.
            if (via.IsCounterHole())
                return 0;

            var commonContext = argContext as CommonContext;
            // A context of any other type is treated the same as a missing one.
            if (commonContext == null)
                throw new ArgumentNullException("argContext");

            IPCB_DrillLayerPair drillLayerPair = via.FindDrillLayerPair();
            if (drillLayerPair == null)
                return 0;

            return commonContext.IsInLayerStackManager(drillLayerPair) ? 0 : 1;
        }

        IHealthCheckCommonContext IDynamicContextGetter.Get(PCBInterfaces.IPCB_Board2 board)
        {
            ILayerStackManager lsm = GetLSM();
            if (lsm == null)
                return null;

            ILayerStackProvider lsProvider = lsm.GetLayerStackProvider(board);
            if (lsProvider == null)
                return null;

            var drillPairs = new List<DrillPairWrapper>();

            try
            {
                int stacksCount = lsProvider.GetLayerStacksCount();

                // The default stack is read in addition to the indexed stacks, so its pairs may be
                // listed twice. That changes only the list length, not the result of Contains.
                AddDrillPairsFromStack(lsProvider.GetDefaultStack(), drillPairs);

                for (int index = 0; index < stacksCount; index++)
                    AddDrillPairsFromStack(lsProvider.GetLayerStackInfo(index), drillPairs);
            }
            finally
            {
                // The provider is removed whether or not reading the stacks completes.
                lsm.RemoveLayerStackProvider(board);
            }

            return new CommonContext(drillPairs);
        }

        /// <summary>
        /// With the default argTry of 1, it looks up the module, starts the server if the module is
        /// missing, and looks again. It returns null if the module is still absent, because argTry
        /// 0 ends the recursion.
        /// </summary>
        private static ILayerStackManager GetLSM(int argTry = 1)
        {
            var client = DXP.GlobalVars.Client;
            var serverModule = client?.GetServerModuleByName("LayerStackManager");
            if (serverModule != null)
                return serverModule as ILayerStackManager;

            if (argTry == 0)
                return null;

            client?.StartServer("LayerStackManager");
            return GetLSM(argTry - 1);
        }

        private static void AddDrillPairsFromStack(ILayerStackInfo argStack, List<DrillPairWrapper> drillPairs)
        {
            // A null stack adds nothing, and null pair infos are skipped.
            if (argStack == null)
                return;

            int drillPairsCount = argStack.GetDrillPairCount();

            for (int index = 0; index < drillPairsCount; index++)
            {
                IDrillPairInfo info = argStack.GetDrillPairInfo(index);
                if (info != null)
                    drillPairs.Add(new DrillPairWrapper(info));
            }
        }
    }
}
