/*
 * Snapshots the cavity items on a harness component's pins so they can be put back on the pins of
 * an updated component. CreateIfRequired walks the pins and keeps a replica of every cavity item,
 * grouped by pin and cavity type. It returns null for non-harness components or when nothing was
 * collected. RemoveOldCavities deletes document objects whose unique ids match the replicas.
 * RestoreStateAfterUpdateFromLibrary adds the replicas to the pins that match by PinInfo equality
 * and then registers every cavity of those pins with the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Keeps the state associated with harness pin cavity information.
    /// When a Part is updated with a USE Latest operation, the cavity information is lost.
    /// This class preserves the cavities from the pins of the component with the information of
    /// what nets the cavities were associated against and their ordering. 
    /// </summary>
    public class HarnessPinCavitiesState
    {

        /// <summary>
        /// Per pin, then per cavity type, the replicas are kept in GetItem index order, so a
        /// restore re-adds them in their original order.
        /// </summary>
        private readonly Dictionary<PinInfo, Dictionary<THarnessCavityPartType, List<ISch_HarnessComponent>>> cavitiesForPins;

        private HarnessPinCavitiesState(Dictionary<PinInfo, Dictionary<THarnessCavityPartType, List<ISch_HarnessComponent>>> cavitiesForPins)
        {
            this.cavitiesForPins = cavitiesForPins;
        }

        /// <summary>
        /// Null rather than an empty state, so a caller can skip the restore step entirely.
        /// </summary>
        public static HarnessPinCavitiesState CreateIfRequired(SchComponent component)
        {
            if (!(component is SchHarnessComponent harnessComponent))
                return null;

            var cavitiesState = CollectCavitiesForPins(harnessComponent);
            if (!cavitiesState.Any())
                return null;

            return new HarnessPinCavitiesState(cavitiesState);
        }

        public void RemoveOldCavities(SchComponent component)
        {
            // Without a SchDataDocument, nothing is removed.
            if (!(component.GetDocument()?.GetSchDataObject() is SchDataDocument parentDocument))
            {
                return;
            }
            foreach (var cavity in cavitiesForPins.Values
                         .SelectMany(i => i.Values)
                         .SelectMany(i => i))
            {
                // Snapshot ids with no matching object in the document are skipped.
                if (parentDocument.GetObjectByUniqueId(cavity.GetState_UniqueId()) is SchDataObject dataObject)
                {
                    parentDocument.RemoveObject(dataObject);
                }
            }
        }

        public void RestoreStateAfterUpdateFromLibrary(SchComponent component)
        {
            // May be null. The replicas are then still added to the pins but not registered with
            // any document.
            var parentDocument = component.GetDocument()?.GetSchDataObject() as SchDataDocument;
            foreach (var harnessPin in EnumerateHarnessPins(component))
            {
                // The key is built from the updated pin's data object. Pins with no snapshot entry
                // are left untouched.
                if (cavitiesForPins.TryGetValue(new PinInfo(harnessPin.DataObject), out var cavities))
                {
                    foreach (var cavityParts in cavities)
                    {
                        foreach (var cavity in cavityParts.Value)
                        {
                            harnessPin.AddItem(cavityParts.Key, cavity, true);
                        }
                    }

                    // Registers all cavities now on the pin, not only the restored ones. The list
                    // is materialised before the document is changed.
                    foreach (var dataCavity in harnessPin.DataObject.Cavities.Values.SelectMany(c => c).ToList())
                    {
                        if (dataCavity is SchDataObject dataObject)
                        {
                            parentDocument?.AddObject(dataObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks at sheet depth, limited to the component's pin type, and keeps only harness pins.
        /// </summary>
        private static IEnumerable<SchHarnessPin> EnumerateHarnessPins(SchComponent component) =>
            SchIterator.GetObjects<ISchPin>(component, TLookupDepth.eLookupSheet, component.GetPinType())
                .OfType<SchHarnessPin>();

        private static Dictionary<PinInfo, Dictionary<THarnessCavityPartType, List<ISch_HarnessComponent>>> CollectCavitiesForPins(
            SchHarnessComponent harnessComponent)
        {
            var harnessPinCavitiesState = new Dictionary<PinInfo, Dictionary<THarnessCavityPartType, List<ISch_HarnessComponent>>>();
            foreach (var pin in EnumerateHarnessPins(harnessComponent))
            {
                // Every enum value is checked; types with a zero count on this pin are skipped.
                foreach (THarnessCavityPartType itemType in Enum.GetValues(typeof(THarnessCavityPartType)))
                {
                    if (pin.GetCount(itemType) <= 0)
                        continue;
                    var cavitiesForPin = GetCavitiesForPin(itemType, pin);
                    // Skipped when the count is positive but no item could be replicated, so the
                    // state holds no empty lists.
                    if (!cavitiesForPin.Any())
                        continue;
                    // The pin entry is created only once the first non-empty type is found.
                    var pinInfo = new PinInfo(pin.DataObject);
                    if (!harnessPinCavitiesState.TryGetValue(pinInfo, out var pinCavities))
                    {
                        pinCavities = new Dictionary<THarnessCavityPartType, List<ISch_HarnessComponent>>();
                        harnessPinCavitiesState.Add(pinInfo, pinCavities);
                    }

                    pinCavities.Add(itemType, cavitiesForPin);
                }
            }

            return harnessPinCavitiesState;
        }

        private static List<ISch_HarnessComponent> GetCavitiesForPin(THarnessCavityPartType cavityType,
            SchHarnessPin harnessPin)
        {
            // Items that are not ISchHarnessComponent, or whose replica is not an
            // ISch_HarnessComponent, are dropped. The list can therefore be shorter than count.
            var count = harnessPin.GetCount(cavityType);
            var list = new List<ISch_HarnessComponent>(count);
            for (var index = 0; index < count; ++index)
            {
                if (harnessPin.GetItem(cavityType, index) is ISchHarnessComponent item &&
                    item.I_Replicate_ForgetOriginal() is ISch_HarnessComponent itemCopy)
                {
                    list.Add(itemCopy);
                }
            }

            return list;
        }
        
    }
}
