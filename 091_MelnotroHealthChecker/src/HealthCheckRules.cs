/*
 * Builds the map from each health check scope to the checks that scope runs, and fills it once in
 * the constructor. Each scope gets a description of several groups. A group pairs a data source
 * from the data source factory with check objects made through the trait provider from a list of
 * ids. The full manual scope and the PCB loading scope share one set of groups, and loading leaves
 * out the mirrored footprint check. The fabrication output scope gets only the embedded board and
 * polygon island groups.
 */
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.DataSources;
using System.Diagnostics.CodeAnalysis;
using RT_PCB;
using Melnotro.HealthChecker.HealthChecks;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public class HealthCheckRules : HealthCheckRulesBase
    {
        private readonly IHealthCheckDataSourceFactory healthCheckDataSourceFactory;

        private readonly IHealthCheckTraitProvider healthCheckTraitFactory;

        /// <summary>
        /// Both factories are stored before the null checks, so the throw comes before InitChecks
        /// uses them. The exception names the field, not the parameter.
        /// </summary>
        public HealthCheckRules(IHealthCheckDataSourceFactory argHealthCheckDataSourceFactory, IHealthCheckTraitProvider argHealthCheckTraitFactory)
        {
            healthCheckDataSourceFactory = argHealthCheckDataSourceFactory;
            healthCheckTraitFactory = argHealthCheckTraitFactory;

            if (healthCheckDataSourceFactory == null)
            {
                throw new ArgumentNullException(nameof(healthCheckDataSourceFactory));
            }

            if (healthCheckTraitFactory == null)
            {
                throw new ArgumentNullException(nameof(healthCheckTraitFactory));
            }

            // Runs last, so every scope is built with both factories in place, and the dictionary
            // is complete once the constructor returns.
            InitChecks();
        }

        private void InitChecks()
        {
            // This is the base dictionary's Add, so a second Add for the same scope would throw.
            Add(THealthCheckScope.eHealthCheckScopeAll, GetAllManualChecks());
            Add(THealthCheckScope.eHealthCheckScopePCBLoading, GetPCBLoadingChecks());
            Add(THealthCheckScope.eHealthCheckScopeFabricationOutput, GetFabricationOutputChecks());
        }

        private IHealthCheckScopeDescription GetAllManualChecks()
        {
            var allManualChecksRules = new HealthCheckScopeDescription();
            // With isPCBLoading false, the mirrored footprint check stays in whenever the option
            // is supported.
            AddAllChecks(allManualChecksRules, isPCBLoading: false);
            return allManualChecksRules;
        }

        private IHealthCheckScopeDescription GetPCBLoadingChecks()
        {
            var result = new HealthCheckScopeDescription();
            // With isPCBLoading true, this scope gets the same groups as the manual scope but
            // without the mirrored footprint check.
            AddAllChecks(result, isPCBLoading: true);

            return result;
        }

        private IHealthCheckScopeDescription GetFabricationOutputChecks()
        {
            var result = new HealthCheckScopeDescription();
            AddFabricationOutputChecks(result);
            return result;
        }

        //all new checks have to be added here!
        //if not, only Dynamic Context will work, but Common Context will raise a Exception
        private void AddFabricationOutputChecks(HealthCheckScopeDescription argRules)
        {
            // Fabrication output runs only the embedded board scope check and the polygon island
            // and notch check. The polygon invalid outline check used by the other scopes is not
            // part of it.
            var regionIds = new List<THealthCheckId>
            {
                THealthCheckId.EmbeddedBoardScope,
            };
            // Each Create call asks the factories again instead of reusing another scope's
            // entries.
            argRules.Add(CreateEmbeddedBoardsChecks(regionIds));

            var polygon = new List<THealthCheckId> { THealthCheckId.PolygonIslandAndNotch };
            argRules.Add(CreatePolygonChecks(polygon));

        }

        //all new checks have to be added here!
        //if not, only Dynamic Context will work, but Common Context will raise a Exception
        private void AddAllChecks(HealthCheckScopeDescription argRules, bool isPCBLoading)
        {
            var regionIds = new List<THealthCheckId>
            {
                THealthCheckId.RegionArc,
                THealthCheckId.RegionInvalidId,
                THealthCheckId.RegionOutline,
                THealthCheckId.RegionSlot,
                THealthCheckId.RegionCutout,
            };
            argRules.Add(CreateRegionChecks(regionIds));

            var componentIds = new List<THealthCheckId>
            {
                THealthCheckId.ComponentClearanceSimple,
                THealthCheckId.ComponentCourtyard,
                THealthCheckId.ComponentDanglingComponentPad,
                THealthCheckId.ComponentSilkScreen,
                THealthCheckId.eHealthCheckCompMirroredFootprints,
            };
            // The mirrored footprints id is dropped when the option is unsupported or the rules
            // are for PCB loading. For example, with the option on and isPCBLoading false all five
            // ids remain; in every other combination four remain.
            if (!PcbHelper.IsOptioncPCBComponentMirroredFootprintSupported() || isPCBLoading)
                componentIds.Remove(THealthCheckId.eHealthCheckCompMirroredFootprints);
            argRules.Add(CreateComponentChecks(componentIds));

            var padsIds = new List<THealthCheckId> {
                THealthCheckId.PadClearance,
            };
            argRules.Add(CreatePadChecks(padsIds));

            // Pin pair checks use the pin pair data source instead of an object set, and so do the
            // from-to, layer stack and board groups below.
            var pinPairIds = new List<THealthCheckId> { THealthCheckId.PinPairClearanceComponents, THealthCheckId.NetPinPair };

            argRules.Add(CreatePinPairChecks(pinPairIds));

            var fromToIds = new List<THealthCheckId> { THealthCheckId.FromToNet };
            argRules.Add(CreateFromTosChecks(fromToIds));

            var layerStackIds = new List<THealthCheckId> { THealthCheckId.ElectricalLayerMinCu };
            argRules.Add(CreateLayerStackChecks(layerStackIds));

            var ruleIds = new List<THealthCheckId> { THealthCheckId.EnabledDrcRules };
            argRules.Add(CreateRuleChecks(ruleIds));

            // This is the same embedded board group that the fabrication output scope builds,
            // created here as a separate entry.
            var regions = new List<THealthCheckId>
            {
                THealthCheckId.EmbeddedBoardScope,
            };
            argRules.Add(CreateEmbeddedBoardsChecks(regions));

            var viaIds = new List<THealthCheckId> { THealthCheckId.eHealthCheckViaNoDrillSpan };
            argRules.Add(CreateViaChecks(viaIds));

            var polygon = new List<THealthCheckId> { THealthCheckId.PolygonIslandAndNotch, THealthCheckId.PolygonInvalidOutline };
            argRules.Add(CreatePolygonChecks(polygon));

            // The dangling arc check runs on the board data source, not on an object set of arcs.
            var dangling = new List<THealthCheckId> { THealthCheckId.DanglingArc };
            argRules.Add(CreateBoardChecks(dangling));
        }

        /// <summary>
        /// The object-set Create methods share one shape. Each builds the checks, makes an object
        /// set with a single object kind, and asks the factory for a primitive data source filtered
        /// by that set.
        /// </summary>
        private DataSourceChecks CreateRegionChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            argSet.Set(RT_PCB.TObjectId.eRegionObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        /// <summary>
        /// Keeps the order and count of the ids. Each id gives one check from its trait's Create,
        /// so a duplicate id gives two checks and an empty list gives none.
        /// </summary>
        private IList<IHealthCheck> GetChecksList(List<THealthCheckId> argChecksToUse)
        {
            var result = new List<HealthChecks.Common.IHealthCheck>();

            foreach (var healthCheckId in argChecksToUse)
            {
                var newCheck = healthCheckTraitFactory.Get(healthCheckId).Create();
                result.Add(newCheck);
            }

            return result;
        }

        private DataSourceChecks CreateComponentChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            argSet.Set(RT_PCB.TObjectId.eComponentObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreatePadChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            argSet.Set(RT_PCB.TObjectId.ePadObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreatePinPairChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);

            return new DataSourceChecks(healthCheckDataSourceFactory.GetPinPairDataSource(), checks);
        }

        private DataSourceChecks CreateFromTosChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);

            return new DataSourceChecks(healthCheckDataSourceFactory.GetFromTosDataSource(), checks);
        }

        private DataSourceChecks CreateLayerStackChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);

            return new DataSourceChecks(healthCheckDataSourceFactory.GetLSMDataSource(), checks);
        }

        private DataSourceChecks CreateRuleChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            // Rule objects are the primitives here, so the listed rule check runs over rule
            // objects rather than board geometry.
            argSet.Set(RT_PCB.TObjectId.eRuleObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreateEmbeddedBoardsChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            argSet.Set(RT_PCB.TObjectId.eEmbeddedBoardObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreateViaChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            argSet.Set(RT_PCB.TObjectId.eViaObject);
            // Only via objects are set, which matches ViaNoDrillSpanCheck, since that check also
            // ignores any primitive that is not a via.
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreatePolygonChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            var argSet = new RT_PCB.TObjectSet();
            // Both the fabrication output polygon group and the manual polygon group run on
            // polygon primitives through this set.
            argSet.Set(RT_PCB.TObjectId.ePolyObject);
            return new DataSourceChecks(healthCheckDataSourceFactory.GetPrimitiveDataSource(argSet), checks);
        }

        private DataSourceChecks CreateBoardChecks(List<THealthCheckId> argChecksToUse)
        {
            IList<IHealthCheck> checks = GetChecksList(argChecksToUse);
            // The board data source is requested without any object filter.
            return new DataSourceChecks(healthCheckDataSourceFactory.GetBoardDataSource(), checks);
        }
    }
}
