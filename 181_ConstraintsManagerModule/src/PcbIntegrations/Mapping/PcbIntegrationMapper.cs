/*
 * Translates constraint rule data objects to and from PCB rule objects, and builds new rule data
 * instances for a PCB rule or a rule type. Three static registries are built lazily: the category
 * mapping methods called from CreateRuleTypeMapping fill them through RegisterDataToPcbMapping and
 * RegisterPcbToDataMapping. Every public entry point calls EnsureInitialized before reading them.
 * Rules are found by the exact runtime type of the data object or by its RuleType. Clearance
 * matrix rules bypass the registry and are turned into a ClearanceMatrixData or into per-scope
 * same-net clearance rules.
 */
using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.Helpers;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
    internal partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Keyed by the concrete rule data type. Each value is a wrapper that casts the IRuleData
        /// argument back to that type before calling the registered typed mapper.
        /// </summary>
        private static Dictionary<Type, Action<IRuleData, RT_PCB.IPCB_Rule, IBoardInformationRepository>> dataToPcbRuleMap;
        /// <summary>
        /// The reverse direction, keyed the same way, so one data type can have both a write mapper
        /// and a read mapper.
        /// </summary>
        private static Dictionary<Type, Action<RT_PCB.IPCB_Rule, IRuleData, IBoardInformationRepository>> pcbRuleToDataMap;
        /// <summary>
        /// Filled only as a side effect of RegisterPcbToDataMapping, so a rule type is known here
        /// only when a PCB-to-data mapper exists for a data class reporting that type.
        /// ConstructRule and ConstructRuleDataImpl use it to choose which class to instantiate.
        /// </summary>
        private static Dictionary<ConstraintsManager.Contracts.DataModels.Rules.RuleType, Type> ruleTypeToRulePrototype;

        /// <summary>
        /// The PCB rule kind is first converted with RuleTypeHelper.ToRuleType, so the answer
        /// depends on that conversion as well as on the registry.
        /// </summary>
        public static bool IsRuleKindRegistered(RT_PCB.TRuleKind ruleKind)
        {
            EnsureInitialized();
            return ruleTypeToRulePrototype.ContainsKey(ConstraintsManager.Module.Helpers.RuleTypeHelper.ToRuleType(ruleKind));
        }

        public static bool IsRuleTypeRegistered(ConstraintsManager.Contracts.DataModels.Rules.RuleType ruleType)
        {
            EnsureInitialized();
            return ruleTypeToRulePrototype.ContainsKey(ruleType);
        }

        /// <summary>
        /// If any of the three maps is null, all three are recreated empty before being refilled.
        /// Register methods use Dictionary.Add, which throws on a key that is already present, so
        /// keeping half-filled maps would break the refill.
        /// </summary>
        private static void EnsureInitialized()
        {
            if (dataToPcbRuleMap is null || pcbRuleToDataMap is null || ruleTypeToRulePrototype is null)
            {
                dataToPcbRuleMap = new();
                pcbRuleToDataMap = new();
                ruleTypeToRulePrototype = new();

                CreateRuleTypeMapping();
            }
        }

        /// <summary>
        /// Prototypes are stored with TryAdd, so when two data classes report the same RuleType,
        /// the one registered by the earlier category call here is the one that gets constructed.
        /// </summary>
        static void CreateRuleTypeMapping()
        {
            CreateElectricalRuleTypeMapping();
            CreateRoutingRuleTypeMapping();
            CreateSMTRuleTypeMapping();
            CreateHighSpeedRuleTypeMapping();
            CreateManufacturingRuleTypeMapping();
            CreatePlacementRuleTypeMapping();
            CreateMaskRuleTypeMapping();
            CreatePlaneRuleTypeMapping();
            CreateSignalIntegrityRuleTypeMapping();
            CreateTestpointRuleTypeMapping();
        }

        /// <summary>
        /// The wrapper's cast to T cannot fail on lookup, because MapDataToPcbRule finds it by
        /// data.GetType(), which equals typeof(T). Registering the same T twice throws from Add.
        /// </summary>
        static void RegisterDataToPcbMapping<T>(Action<T, RT_PCB.IPCB_Rule, IBoardInformationRepository> map) where T : RuleData
        {
            dataToPcbRuleMap.Add(typeof(T), (s, t, r) => map((T)s, t, r));
        }

        /// <summary>
        /// Registering also creates one throwaway instance of T with Activator.CreateInstance, only
        /// to read its RuleType. T therefore needs a public parameterless constructor. If T is not
        /// a RuleData, the mapper is still stored but no rule type is linked to it.
        /// </summary>
        static void RegisterPcbToDataMapping<T>(Action<RT_PCB.IPCB_Rule, T, IBoardInformationRepository> map)
        {
            Type type = typeof(T);

            pcbRuleToDataMap.Add(typeof(T), (s, t, r) => map(s, (T)t, r));
            RuleData prototype = Activator.CreateInstance(type) as RuleData;
            if (prototype is not null)
            {
                ruleTypeToRulePrototype.TryAdd(prototype.RuleType, type);
            }
        }

        /// <summary>
        /// The lookup uses the exact runtime type, so a subclass of a registered type finds
        /// nothing. Data with no registered mapper leaves the PCB rule untouched without any error.
        /// </summary>
        public static void MapDataToPcbRule(IRuleData data, RT_PCB.IPCB_Rule rule, IBoardInformationRepository repository)
        {
            EnsureInitialized();

            if (dataToPcbRuleMap.TryGetValue(data.GetType(), out Action<IRuleData, IPCB_Rule, IBoardInformationRepository> map))
            {
                map(data, rule, repository);
            }
        }

        /// <summary>
        /// A clearance matrix gets the dedicated matrix mapping only while the document has no
        /// clearance constraint for the default net scope. Once one exists, it falls through to the
        /// generic mapping keyed by the data's type. The `as` casts give null if the arguments are
        /// not a matrix constraint and ClearanceMatrixData.
        /// </summary>
        public static void MapPcbRuleToData(RT_PCB.IPCB_Rule rule, IRuleData data, IBoardInformationRepository boardInformationRepository, IScopesRepository scopesRepository, IConstraintDocument document)
        {
            EnsureInitialized();

            if (PcbHelper.IsClearanceMatrix(rule) && !IsClearanceConstraintExist(document, scopesRepository.GetDefaultScope(ScopeType.Net)))
            {
                MapClearanceMatrixData(rule as IPCB_ClearanceMatrixConstraint, data as ClearanceMatrixData, boardInformationRepository, scopesRepository, document);

            }
            else
            {
                MapPcbRuleToDataImpl(rule, data, boardInformationRepository);
            }
        }

        /// <summary>
        /// Any rule type not listed, including the virtual PhysicalClearance and SameNetClearance,
        /// maps to eRule_None, the same as RuleType.None. For example, RuleType.UnRoutedNet yields
        /// eRule_BrokenNets and RuleType.StubLength yields eRule_DaisyChainStubLength.
        /// </summary>
        public static TRuleKind MapRuleTypeToTRuleKind(RuleType ruleType)
        {
            return ruleType switch
            {
                RuleType.None => TRuleKind.eRule_None,
                RuleType.Clearance => TRuleKind.eRule_Clearance,
                RuleType.ParallelSegment => TRuleKind.eRule_ParallelSegment,
                RuleType.Width => TRuleKind.eRule_MaxMinWidth,
                RuleType.Length => TRuleKind.eRule_MaxMinLength,
                RuleType.MatchedLengths => TRuleKind.eRule_MatchedLengths,
                RuleType.StubLength => TRuleKind.eRule_DaisyChainStubLength,
                RuleType.PowerPlaneConnectStyle => TRuleKind.eRule_PowerPlaneConnectStyle,
                RuleType.RoutingTopology => TRuleKind.eRule_RoutingTopology,
                RuleType.RoutingPriority => TRuleKind.eRule_RoutingPriority,
                RuleType.RoutingLayers => TRuleKind.eRule_RoutingLayers,
                RuleType.RoutingCorners => TRuleKind.eRule_RoutingCornerStyle,
                RuleType.RoutingVias => TRuleKind.eRule_RoutingVias,
                RuleType.PlaneClearance => TRuleKind.eRule_PowerPlaneClearance,
                RuleType.SolderMaskExpansion => TRuleKind.eRule_SolderMaskExpansion,
                RuleType.PasteMaskExpansion => TRuleKind.eRule_PasteMaskExpansion,
                RuleType.ShortCircuit => TRuleKind.eRule_ShortCircuit,
                RuleType.UnRoutedNet => TRuleKind.eRule_BrokenNets,
                RuleType.ViasUnderSMD => TRuleKind.eRule_ViasUnderSMD,
                RuleType.MaximumViaCount => TRuleKind.eRule_MaximumViaCount,
                RuleType.MinimumAnnularRing => TRuleKind.eRule_MinimumAnnularRing,
                RuleType.PolygonConnectStyle => TRuleKind.eRule_PolygonConnectStyle,
                RuleType.AcuteAngle => TRuleKind.eRule_AcuteAngle,
                RuleType.RoomDefinition => TRuleKind.eRule_ConfinementConstraint,
                RuleType.SMDToCorner => TRuleKind.eRule_SMDToCorner,
                RuleType.ComponentClearance => TRuleKind.eRule_ComponentClearance,
                RuleType.ComponentOrientations => TRuleKind.eRule_ComponentRotations,
                RuleType.PermittedLayers => TRuleKind.eRule_PermittedLayers,
                RuleType.NetsToIgnore => TRuleKind.eRule_NetsToIgnore,
                RuleType.SignalStimulus => TRuleKind.eRule_SignalStimulus,
                RuleType.OvershootFalling => TRuleKind.eRule_Overshoot_FallingEdge,
                RuleType.OvershootRising => TRuleKind.eRule_Overshoot_RisingEdge,
                RuleType.UndershootFalling => TRuleKind.eRule_Undershoot_FallingEdge,
                RuleType.UndershootRising => TRuleKind.eRule_Undershoot_RisingEdge,
                RuleType.MaxMinImpedance => TRuleKind.eRule_MaxMinImpedance,
                RuleType.SignalTopValue => TRuleKind.eRule_SignalTopValue,
                RuleType.SignalBaseValue => TRuleKind.eRule_SignalBaseValue,
                RuleType.FlightTimeRising => TRuleKind.eRule_FlightTime_RisingEdge,
                RuleType.FlightTimeFalling => TRuleKind.eRule_FlightTime_FallingEdge,
                RuleType.LayerStack => TRuleKind.eRule_LayerStack,
                RuleType.SlopeRising => TRuleKind.eRule_MaxSlope_RisingEdge,
                RuleType.SlopeFalling => TRuleKind.eRule_MaxSlope_FallingEdge,
                RuleType.SupplyNets => TRuleKind.eRule_SupplyNets,
                RuleType.HoleSize => TRuleKind.eRule_MaxMinHoleSize,
                RuleType.FabricationTestpoint => TRuleKind.eRule_TestPointStyle,
                RuleType.FabricationTestPointUsage => TRuleKind.eRule_TestPointUsage,
                RuleType.UnConnectedPin => TRuleKind.eRule_UnconnectedPin,
                RuleType.SMDToPlane => TRuleKind.eRule_SMDToPlane,
                RuleType.SMDNeckDown => TRuleKind.eRule_SMDNeckDown,
                RuleType.LayerPairs => TRuleKind.eRule_LayerPair,
                RuleType.FanoutControl => TRuleKind.eRule_FanoutControl,
                RuleType.Height => TRuleKind.eRule_MaxMinHeight,
                RuleType.DiffPairsRouting => TRuleKind.eRule_DifferentialPairsRouting,
                RuleType.HoleToHoleClearance => TRuleKind.eRule_HoleToHoleClearance,
                RuleType.MinimumSolderMaskSliver => TRuleKind.eRule_MinimumSolderMaskSliver,
                RuleType.SilkToSolderMaskClearance => TRuleKind.eRule_SilkToSolderMaskClearance,
                RuleType.SilkToSilkClearance => TRuleKind.eRule_SilkToSilkClearance,
                RuleType.NetAntennae => TRuleKind.eRule_NetAntennae,
                RuleType.AssemblyTestPoint => TRuleKind.eRule_AssyTestPointStyle,
                RuleType.AssemblyTestPointUsage => TRuleKind.eRule_AssyTestPointUsage,
                RuleType.SilkToBoardRegionClearance => TRuleKind.eRule_SilkToBoardRegionClearance,
                RuleType.SMDEntry => TRuleKind.eRule_SMDPADEntry,
                RuleType.UnpouredPolygon => TRuleKind.eRule_ModifiedPolygon,
                RuleType.BoardOutlineClearance => TRuleKind.eRule_BoardOutlineClearance,
                RuleType.BackDrilling => TRuleKind.eRule_BackDrilling,
                RuleType.Creepage => TRuleKind.eRule_CreepageDistance,
                RuleType.ReturnPath => TRuleKind.eRule_ReturnPath,
                RuleType.Wirebond => TRuleKind.eRule_Wirebond,
                RuleType.RoutingNeckDown => TRuleKind.eRule_RoutingNeckDown,
                RuleType.Bondwires => TRuleKind.eRule_Bondwires,
                _ => TRuleKind.eRule_None
            };
        }

        /// <summary>
        /// The document is cast to the concrete ConstraintsDocument, so any other
        /// IConstraintDocument implementation throws InvalidCastException. The check looks only at
        /// whether the scope is a key, not at the stored value.
        /// </summary>
        private static bool IsClearanceConstraintExist(IConstraintDocument document, IScopeData fromScope)
        {
            if (((ConstraintsDocument)document).ClearanceConstraints.ContainsKey(fromScope))
                return true;

            return false;
        }

        /// <summary>
        /// The common properties are copied before the type-specific mapper runs, so that mapper
        /// may still overwrite any of them. If no mapper is registered for the data's type, nothing
        /// is copied at all.
        /// </summary>
        private static void MapPcbRuleToDataImpl(IPCB_Rule rule, IRuleData data, IBoardInformationRepository repository)
        {
            if (pcbRuleToDataMap.TryGetValue(data.GetType(), out Action<IPCB_Rule, IRuleData, IBoardInformationRepository> map))
            {
                if (data is RuleData concreteRuleData)
                {
                    concreteRuleData.Name = rule.GetState_Name();
                    concreteRuleData.Comment = rule.GetState_Comment();
                    // Rules that are not IPCB_Primitive3 get an InstanceUniqueId of 0.
                    concreteRuleData.InstanceUniqueId = (uint)((rule as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0);
                    concreteRuleData.ScopeExpressionValue = rule.GetState_Scope1Expression();
                    concreteRuleData.ScopeExpression2Value = rule.GetState_Scope2Expression();
                    concreteRuleData.IsEnabled = rule.GetState_DRCEnabled();
                }

                map(rule, data, repository);
            }
        }

        /// <summary>
        /// A clearance matrix always yields an empty ClearanceMatrixData, and uniqueId is ignored
        /// for it. Any other rule is instantiated from the registry, which returns null for an
        /// unregistered kind.
        /// </summary>
        public static IRuleData ConstructRule(IPCB_Rule pcbRule, string uniqueId = null)
        {
            EnsureInitialized();

            if (PcbHelper.IsClearanceMatrix(pcbRule)) // handle separately
            {
                return new ClearanceMatrixData();
            }
            else
            {
                return ConstructRuleDataImpl(pcbRule, uniqueId);
            }
        }

        /// <summary>
        /// The PCB rule kind goes through RuleTypeHelper.ToRuleType and then the prototype
        /// registry. A kind with no registered prototype, or a prototype that is not RuleData,
        /// returns null. Unlike the map step, this step does not fill Name, scopes or other
        /// properties; it only sets UniqueId.
        /// </summary>
        private static IRuleData ConstructRuleDataImpl(IPCB_Rule pcbRule, string uniqueId)
        {
            RuleType ruleType = RuleTypeHelper.ToRuleType(pcbRule.GetState_RuleKind());

            if (ruleTypeToRulePrototype.TryGetValue(ruleType, out Type t))
            {
                RuleData data = Activator.CreateInstance(t) as RuleData;
                if (data is not null)
                {
                    data.UniqueId = uniqueId;
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Construction and mapping in one step, using the PCB rule's own unique id as the data's
        /// UniqueId. The rule kind must be registered, because a null result from construction
        /// would make the type lookup in MapPcbRuleToDataImpl throw.
        /// </summary>
        private static IRuleData ConstructNMapRuleData(IPCB_Rule rule, IBoardInformationRepository repository)
        {
            IRuleData data = ConstructRuleDataImpl(rule, rule.GetState_UniqueId());
            MapPcbRuleToDataImpl(rule, data, repository);
            return data;
        }

        /// <summary>
        /// Virtual rule types are handled before the registry lookup because they have no PCB rule
        /// kind of their own. For an unregistered, non-virtual type the result is null.
        /// </summary>
        public static IRuleData ConstructRule(RuleType ruleType)
        {
            EnsureInitialized();

            if (RulesHelper.IsVirtualRule(ruleType))
            {
                return CreateVirtualRule(ruleType);
            }

            if (ruleTypeToRulePrototype.TryGetValue(ruleType, out Type t))
            {
                return Activator.CreateInstance(t) as RuleData;
            }

            return null;
        }

        /// <summary>
        /// Only PhysicalClearance and SameNetClearance have classes here; any other virtual type
        /// gives null.
        /// </summary>
        private static IRuleData CreateVirtualRule(RuleType ruleType)
        {
            return ruleType switch
            {
                RuleType.PhysicalClearance => new PhysicalClearanceData(),
                RuleType.SameNetClearance => new SameNetClearanceData(),
                _ => null
            };
        }

        /// <summary>
        /// Rule types without a case, for example Length or HoleSize, leave ruleData exactly as
        /// constructed. The ruleType argument selects the setter, so it has to match the data
        /// object passed in.
        /// </summary>
        public static void SetDefaultValues(RuleType ruleType, IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
        {
            switch (ruleType)
            {
                case RuleType.Clearance: SetClearanceDefaultValues(ruleData); break;
                case RuleType.Width: SetMinMaxWidthDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.MatchedLengths: SetMatchedLengthsDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.RoutingVias: SetRoutingViaStyleDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.DiffPairsRouting: SetDiffPairRoutingDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.RoutingLayers: SetRoutingLayersDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.RoutingNeckDown: SetRoutingNeckDownDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.PolygonConnectStyle: SetPolygonConnectStyleDefaultValues(ruleData); break;
                case RuleType.PhysicalClearance:
                case RuleType.SameNetClearance:
                    SetPhysicalClearanceDefaultValues(ruleData, boardInformationRepository); break;
                case RuleType.BoardOutlineClearance: SetBoardOutlineClearanceDefaultValues(ruleData); break;
                case RuleType.ReturnPath: SetReturnPathDefaultValues(ruleData, boardInformationRepository); break;

                case RuleType.Wirebond:
                    SetWirebondDefaultValues(ruleData);
                    break;
            }
        }

        /// <summary>
        /// Reads same-net clearances out of a clearance matrix constraint, keyed by scope. Any
        /// other PCB rule returns an empty dictionary. The matrix's default same-net rule is stored
        /// under the default net scope. Each scope the document uses adds its own entry only when
        /// the matrix holds a rule for it.
        /// </summary>
        public static Dictionary<IScopeData, IRuleData> GetPhysicalClearanceRules(IConstraintDocument document, IPCB_Rule pcbRule, IRepository repository)
        {
            Dictionary<IScopeData, IRuleData> rules = new();

            if (pcbRule is not IPCB_ClearanceMatrixConstraint matrixConstraint)
                return rules;

            var boardInformationRepository = repository.BoardInformation;

            Dictionary<IPCB_LayerObject, ILayerData> allLayersMap = GetLayersMap(matrixConstraint.GetState_Board(), boardInformationRepository);
            List<IScopeData> usedScopes = GetPhysicalUsedScopes(document, matrixConstraint);

            // The predefined Any layer is passed as the all-layers entry to every same-net
            // clearance rule built below.
            ILayerData physicalLayerData = boardInformationRepository.GetPredefinedLayer(LayerType.Any);

            // default clearance constraint
            var defaultClearanceRule = matrixConstraint.GetState_DefaultSameClearanceRule();
            if (defaultClearanceRule is not null)
            {
                IRuleData defaultClearanceRuleData = CreateSameNetClearanceRule(defaultClearanceRule, boardInformationRepository, physicalLayerData, allLayersMap);
                rules.Add(repository.Scopes.GetDefaultScope(ScopeType.Net), defaultClearanceRuleData);
            }

            var matrix = matrixConstraint.GetState_SameClearanceRulesInfrastructure();
            foreach (IScopeData usedScope in usedScopes)
            {
                TMatrixItemType matrixItemType = PcbHelper.GetClearanceMatrixItemTypeByScopeType(usedScope.ScopeType, usedScope.IsClass);
                // The diagonal cell, meaning the scope paired with itself on both axes with the
                // same item type, holds that scope's same-net clearance. For a net class, for
                // example, both the name and the class item type repeat. A null cell means the
                // matrix defines nothing for that scope, and the scope is skipped.
                var constraint = matrix.GetCellRule(usedScope.Name, matrixItemType, usedScope.Name, matrixItemType);
                if (constraint is not null)
                {
                    IRuleData ruleData = CreateSameNetClearanceRule(constraint, boardInformationRepository, physicalLayerData, allLayersMap);
                    rules.Add(usedScope, ruleData);
                }
            }

            return rules;
        }

        /// <summary>
        /// Each value is cast to IClearanceData, so a rule in the map that does not implement it
        /// throws InvalidCastException. An empty map produces a PhysicalClearanceData with no layer
        /// entries.
        /// </summary>
        public static IRuleData CreatePhysicalProjectionOfElectricalRule(IReadOnlyDictionary<ILayerData, IRuleData> layerToRuleMap)
        {
            PhysicalClearanceData data = new PhysicalClearanceData();

            foreach (KeyValuePair<ILayerData, IRuleData> pair in layerToRuleMap)
            {
                data.LayerToClearancePrimitivesMap.Add(pair.Key, (IClearanceData)pair.Value);
            }

            return data;
        }

        /// <summary>
        /// Uses the same fill routine as CreatePhysicalClearanceRule and differs only in the class
        /// created. setUniqueIds is passed through to the fill routine; GetPhysicalClearanceRules
        /// leaves it at false.
        /// </summary>
        public static IRuleData CreateSameNetClearanceRule(IPCB_ClearanceConstraint pcbRule,
                                                           IBoardInformationRepository repository,
                                                           ILayerData allLayerData,
                                                           Dictionary<IPCB_LayerObject, ILayerData> layersMap,
                                                           bool setUniqueIds = false)
        {
            var data = new SameNetClearanceData();
            FillPhysicalClearanceRule(pcbRule, repository, allLayerData, layersMap, data, setUniqueIds);
            return data;
        }

        /// <summary>
        /// Unlike CreateSameNetClearanceRule, this overload never passes setUniqueIds, so the fill
        /// routine gets its default value.
        /// </summary>
        public static IRuleData CreatePhysicalClearanceRule(IPCB_ClearanceConstraint pcbRule,
                                                            IBoardInformationRepository repository,
                                                            ILayerData allLayerData,
                                                            Dictionary<IPCB_LayerObject, ILayerData> layersMap)
        {
            var data = new PhysicalClearanceData();
            FillPhysicalClearanceRule(pcbRule, repository, allLayerData, layersMap, data);
            return data;
        }
    }
}
