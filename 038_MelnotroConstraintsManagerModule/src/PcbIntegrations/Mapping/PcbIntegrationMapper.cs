/*
 * Translates between the module's rule data objects and PCB rule objects, in both directions,
 * through two static dictionaries keyed by the data object's runtime type. The public
 * MapDataToPcbRule and MapPcbRuleToData build the dictionaries on first use, then look up and
 * invoke the delegate registered for the data's type. Registration is grouped by rule category,
 * one method per category. This file registers the electrical category and decides whether a
 * clearance matrix holds values that differ between object-type pairs.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Layers;
using Melnotro.ConstraintsManager.Abstractions.Layers.Sets;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Highspeed;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Implementation.Rules.Placement;
using Melnotro.ConstraintsManager.Implementation.Rules.Plane;
using Melnotro.ConstraintsManager.PcbMediator;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping
{
    public partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Keyed by the concrete data type; each delegate casts the data to that type and writes
        /// its values onto the PCB rule.
        /// </summary>
        private static Dictionary<Type, Action<IRuleData, IPCB_Rule, IDataProvider>> dataToPcbRuleMap;
        /// <summary>
        /// Reverse direction: each delegate reads the PCB rule into a data object of the key type.
        /// </summary>
        private static Dictionary<Type, Action<IPCB_Rule, IRuleData, IDataProvider>> pcbRuleToDataMap;

        private static void EnsureInitialized()
        {
            // Both maps are recreated together if either is null, so every registration runs again
            // against fresh, empty dictionaries.
            if (dataToPcbRuleMap == null || pcbRuleToDataMap == null)
            {
                dataToPcbRuleMap = new Dictionary<Type, Action<IRuleData, IPCB_Rule, IDataProvider>>();
                pcbRuleToDataMap = new Dictionary<Type, Action<IPCB_Rule, IRuleData, IDataProvider>>();
                // Dictionary.Add throws on a duplicate key, so each data type may be registered
                // only once per direction across all category methods.
                CreateRuleTypeMapping();
            }
        }

        private static void CreateRuleTypeMapping()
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

        private static void RegisterDataToPcbMapping<T>(Action<T, IPCB_Rule, IDataProvider> map) where T : BaseRuleData
        {
            // The key is exactly typeof(T), and lookups use GetType(), so a subclass of T finds no
            // entry unless it is registered itself.
            dataToPcbRuleMap.Add(typeof(T),
                (data, rule, dataProvider) => map((T)data, rule, dataProvider));
        }

        /// <summary>
        /// Unlike the data-to-PCB variant, T is unconstrained here; the cast to T happens only when
        /// the delegate runs.
        /// </summary>
        private static void RegisterPcbToDataMapping<T>(Action<IPCB_Rule, T, IDataProvider> map)
        {
            pcbRuleToDataMap.Add(typeof(T),
                (rule, data, dataProvider) => map(rule, (T)data, dataProvider));
        }

        public static void MapDataToPcbRule(IRuleData data, IPCB_Rule rule, IDataProvider provider)
        {
            EnsureInitialized();

            // A data type with no registered mapping falls through, leaving the PCB rule unchanged
            // with no error.
            if (dataToPcbRuleMap.ContainsKey(data.GetType()))
            {
                dataToPcbRuleMap[data.GetType()](data, rule, provider);
            }
        }

        public static void MapPcbRuleToData(IPCB_Rule rule, IRuleData data, IDataProvider dataProvider)
        {
            EnsureInitialized();

            // The entry is chosen by the data object's type, not the rule's, so the caller must
            // pair each data object with the matching kind of PCB rule, or the cast inside the
            // delegate throws InvalidCastException.
            if (pcbRuleToDataMap.ContainsKey(data.GetType()))
            {
                pcbRuleToDataMap[data.GetType()](rule, data, dataProvider);
            }
        }

        /// <summary>
        /// Divides by 10000 PCB coordinate units per mil, e.g. 50000 gives 5.0 mils.
        /// </summary>
        private static double CoordToMils(int argC)
        {
            return 1.0 * argC / 10000d;
        }

        private static void CreateElectricalRuleTypeMapping()
        {
            RegisterDataToPcbMapping<ClearanceData>(ClearanceToPcb);
            RegisterPcbToDataMapping<ClearanceData>(ClearanceFromPcb);

            // The data-to-PCB delegates in this method write only rule-specific settings, while
            // their reverse counterparts also copy Priority into InternalPriority.
            RegisterDataToPcbMapping<ShortCircuitData>((data, constraint, provider) =>
            {
                var pcbRule = (IPCB_ShortCircuitConstraint)constraint;
                pcbRule.SetState_Allowed(data.AllowShortCircuit);
            });

            RegisterPcbToDataMapping<ShortCircuitData>((constraint, data, provider) =>
            {
                var pcbRule = (IPCB_ShortCircuitConstraint)constraint;
                data.InternalPriority = (uint) pcbRule.Priority();
                data.AllowShortCircuit = pcbRule.GetState_Allowed();
            });

            RegisterDataToPcbMapping<UnRoutedNetData>((data, constraint, provider) =>
            {
                var pcbRule = (IPCB_BrokenNetRule)constraint;
                pcbRule.SetState_CheckBadConnections(data.ChkForIncompleteConnections);
            });

            RegisterPcbToDataMapping<UnRoutedNetData>((constraint, data, provider) =>
            {
                var pcbRule = (IPCB_BrokenNetRule)constraint;
                data.InternalPriority = (uint) pcbRule.Priority();
                data.ChkForIncompleteConnections = pcbRule.GetState_CheckBadConnections();
            });

            // Both directions are registered with empty bodies, so a lookup for this type succeeds
            // but transfers nothing, not even priority.
            RegisterDataToPcbMapping<UnConnectedPinData>((data, constraint, provider) =>
            {
            });

            RegisterPcbToDataMapping<UnConnectedPinData>((constraint, data, provider) =>
            {
            });

            RegisterDataToPcbMapping<UnpouredPolygonData>((data, constraint, provider) =>
            {
                var pcbRule = (IPCB_ModifiedPolygonRule)constraint;
                pcbRule.SetState_AllowShelved(data.AllowShelved);
                pcbRule.SetState_AllowModified(data.AllowModified);
            });

            RegisterPcbToDataMapping<UnpouredPolygonData>((constraint, data, provider) =>
            {
                var pcbRule = (IPCB_ModifiedPolygonRule)constraint;
                data.InternalPriority = (uint) pcbRule.Priority();
                data.AllowShelved = pcbRule.GetState_AllowShelved();
                data.AllowModified = pcbRule.GetState_AllowModified();
            });

            RegisterDataToPcbMapping<CreepageData>((data, constraint, provider) =>
            {
                var pcbRule = (IPCB_CreepageRule)constraint;
                // Distance goes out through ToPCBCoords; the reverse mapping converts coordinates
                // to mils with CoordToMils and multiplies by Length.Mil to rebuild a dimensional
                // length.
                pcbRule.SetState_CheckDistance(data.Distance.ToPCBCoords());
                pcbRule.SetState_IgnoreInternalLayers(data.IgnoreInternalLayers);
                pcbRule.SetState_ApplyToPolygonPour(data.ApplyToPolygonPour);
            });

            RegisterPcbToDataMapping<CreepageData>((constraint, data, provider) =>
            {
                var pcbRule = (IPCB_CreepageRule)constraint;
                data.InternalPriority = (uint)pcbRule.Priority();
                data.Distance = CoordToMils(pcbRule.GetState_CheckDistance()) * Melnotro.Data.Dimensional.Length.Mil;
                data.IgnoreInternalLayers = pcbRule.GetState_IgnoreInternalLayers();
                data.ApplyToPolygonPour = pcbRule.GetState_ApplyToPolygonPour();
            });
        }

        /// <summary>
        /// Returns true as soon as any compared entry's Minimum differs from its group's reference
        /// entry, and false only when every compared group is uniform.
        /// </summary>
        public static bool IsClearanceInAdvancedMode(ClearanceData data)
        {
            ObjectClearanceType[] typesToCheck =
            [
                ObjectClearanceType.Track,
                ObjectClearanceType.Pad,
                ObjectClearanceType.Via
            ];

            // This reference entry is read without a ContainsKey check, whereas the entries
            // compared against it are skipped when absent.
            ClearanceByTypeData trackToTrackClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Track)];

            // Compares all nine Track/Pad/Via pairs, Track-Track included, against Track-Track;
            // e.g. Track-Track at 10 mils and Pad-Via at 8 mils returns true.
            foreach(ObjectClearanceType primType in typesToCheck)
            {
                foreach (ObjectClearanceType seconType in typesToCheck)
                {
                    ClearanceKey tempKey = new ClearanceKey(primType, seconType);
                    if (data.ClearanceByObjectTypeMatrix.ContainsKey(tempKey))
                    {
                        var testClearanceData = data.ClearanceByObjectTypeMatrix[tempKey];
                        if (trackToTrackClearance.Minimum != testClearanceData.Minimum)
                        {
                            return true;
                        }
                    }
                }
            }

            // Second group: each of Track, Pad and Via against Net, with Track-Net as the
            // reference.
            var trackToNetClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Net)];
            foreach(ObjectClearanceType primType in typesToCheck)
            {
                ClearanceKey tempKey = new ClearanceKey(primType, ObjectClearanceType.Net);
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(tempKey))
                {
                    var testClearanceData = data.ClearanceByObjectTypeMatrix[tempKey];
                    if (trackToNetClearance.Minimum != testClearanceData.Minimum)
                    {
                        return true;
                    }
                }
            }

            // Third group: each of Track, Pad and Via against Component, with Track-Component as
            // the reference.
            var trackToComponentClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Component)];
            foreach(ObjectClearanceType primType in typesToCheck)
            {
                ClearanceKey tempKey = new ClearanceKey(primType, ObjectClearanceType.Component);
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(tempKey))
                {
                    var testClearanceData = data.ClearanceByObjectTypeMatrix[tempKey];
                    if (trackToComponentClearance.Minimum != testClearanceData.Minimum)
                    {
                        return true;
                    }
                }
            }

            // Arc-Arc is compared with Arc-Fill and Fill-Fill; none of these three lookups is
            // guarded by ContainsKey.
            var arcClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Arc, ObjectClearanceType.Arc)].Minimum;
            if(arcClearance != data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Arc, ObjectClearanceType.Fill)].Minimum ||
               arcClearance != data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Fill, ObjectClearanceType.Fill)].Minimum)
            {
                return true;
            }

            // Reached only when every group compared above matches its reference.
            return false;
        }
    }
}
