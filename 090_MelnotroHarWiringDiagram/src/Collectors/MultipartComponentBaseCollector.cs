/*
 * Builds, on first request, one combined harness component for each group of parts of a multipart
 * component, and caches the list together with a map from each part's id to the combined
 * component's id. Subclasses supply the multipart keys and the parts behind each key.
 * CollectMultipartComponents sorts those parts into groups, and each group becomes a replicated
 * data object that receives the parts' pins and parameters. The cache is kept until
 * InvalidateCachedMultipartComponents clears it, after which the next lookup rebuilds both the
 * list and the map.
 */
using Melnotro.Har.Base.Design;
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Base.Extensions;
using RT_SchDataModel;
using System;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Interfaces.Objects.Harness.Readers;
using System.Linq;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.DesignUtils;

namespace Melnotro.Har.WiringDiagram.Collectors
{
    public abstract partial class MultipartComponentBaseCollector
    {
        /// <summary>
        /// Null means not yet collected or invalidated; both public readers test this field before
        /// using either cache.
        /// </summary>
        IReadOnlyList<HarnessMultipartComponent> multipartComponents;
        Dictionary<Layer2Id, Layer2Id> partIdToMultipartId;

        protected MultipartComponentBaseCollector()
        {

        }

        protected MultipartComponentBaseCollector(MultipartComponentBaseCollector other)
        {
            // Both fields take the other collector's references, so the two collectors share the
            // same cached list and map until one of them rebuilds.
            multipartComponents = other.multipartComponents;
            partIdToMultipartId = other.partIdToMultipartId;
        }

        public IReadOnlyList<HarnessMultipartComponent> GetMultipartComponents()
        {
            if (multipartComponents is null)
                CollectMultipartComponents();

            return multipartComponents;
        }

        public bool GetMultipartComponentId(Layer2Id partId, out Layer2Id multipartId)
        {
            if (multipartComponents is null)
                CollectMultipartComponents();

            // Returns false for a part id that belongs to no combined component, including parts
            // of groups that produced no component.
            return partIdToMultipartId.TryGetValue(partId, out multipartId);
        }

        public void InvalidateCachedMultipartComponents()
        {
            // Only the list is cleared. The stale map is never read afterwards, because both
            // readers rebuild it first whenever the list is null.
            multipartComponents = null;
        }

        private void CollectMultipartComponents()
        {
            var resultMultipartComponents = new List<HarnessMultipartComponent>();
            partIdToMultipartId = new Dictionary<Layer2Id, Layer2Id>();

            var multiparComponentsGroups = new List<MultipartComponentGroup>();
            // Tracks the ids of components already placed, so a component reached through more
            // than one key joins only one group and its id is added to the map once.
            var groupedComponentUids = new HashSet<Layer2Id>();
            foreach (var multipartComponentData in GetMultipartComponentData())
            {
                // Sorting by part id and then by unique id makes the filling of groups independent
                // of the order in which the subclass returns the parts.
                foreach (var groupedComponent in GetMultipartComponentGroup(multipartComponentData).OrderBy(c => c.CurrentPartId).ThenBy(c => c.GetUniqueId()))
                {
                    if (groupedComponentUids.Contains(groupedComponent.Id))
                        continue;

                    var designator = groupedComponent.Designator;
                    // A component joins the first existing group with its designator that accepts
                    // it; otherwise a new group is started below.
                    var multipartComponentGroup = multiparComponentsGroups.FirstOrDefault(group => group.Designator == designator && group.CanAddComponent(groupedComponent));
                    if (multipartComponentGroup is null)
                    {
                        // The new group takes the key's designator and the part count minus one,
                        // e.g. 3 for a component with four parts.
                        multipartComponentGroup = new MultipartComponentGroup(multipartComponentData.Designator, groupedComponent.DataObject.GetPartCount() - 1);
                        multiparComponentsGroups.Add(multipartComponentGroup);
                    }

                    multipartComponentGroup.AddComponent(groupedComponent);
                    groupedComponentUids.Add(groupedComponent.Id);
                }
            }

            foreach (var multipartComponentGroup in multiparComponentsGroups)
            {
                var harnessMultipartComponent = CreateHarnessMultipartComponent(multipartComponentGroup.Designator, multipartComponentGroup.Parts);
                if (harnessMultipartComponent is null)
                    continue;

                resultMultipartComponents.Add(harnessMultipartComponent);

                // Dictionary.Add would throw on a repeated part id; the id set above keeps each
                // component in a single group, so each id arrives once.
                harnessMultipartComponent.ComponentsIds.ForEach(componentId => partIdToMultipartId.Add(componentId, harnessMultipartComponent.Id));
            }

            multipartComponents = resultMultipartComponents;
        }

        private HarnessMultipartComponent CreateHarnessMultipartComponent(string designator, IList<HarnessComponent> components)
        {
            // An empty group yields no combined component.
            if (components.Count == 0)
                return null;

            // This returns null when ReplicateComponent yields nothing, and the group is then
            // skipped.
            var multipartHarnessComponent = CreateSchMultipartHarnessComponent(components, out var replicatedPins);
            if (multipartHarnessComponent is null)
                return null;
            var subComponentsIds = GetSubComponentsIds(components);

            var multipartHarnessComponentId = new Layer2Id(multipartHarnessComponent.GetUniqueId());
            return new HarnessMultipartComponent(multipartHarnessComponentId, 
                multipartHarnessComponent,
                replicatedPins,
                subComponentsIds,
                designator)
            {
                OwnerObject = components.First().OwnerObject
            };
        }

        private ISchDataHarnessComponent CreateSchMultipartHarnessComponent(IList<HarnessComponent> components, out IReadOnlyList<HarnessPin> createdHarnessPins)
        {
            createdHarnessPins = null;
            var multipartSchHarnessComponent = ReplicateComponent(components);
            if (multipartSchHarnessComponent is null)
                return null;

            ReplicatePins(multipartSchHarnessComponent, components, out createdHarnessPins);
            ReplicateParameters(multipartSchHarnessComponent, components);

            return multipartSchHarnessComponent;
        }

        /// <summary>
        /// The combined component is a replica of the first part's data object under an id joined
        /// from all parts' ids; its pins and parameters are added from the parts afterwards.
        /// </summary>
        private ISchDataHarnessComponent ReplicateComponent(IList<HarnessComponent> components)
        {
            if (((ISchDataObject)components.First().DataObject).Replicate() is not ISchDataHarnessComponent replica)
                return null;

            replica.SetUniqueId(GetMultipartComponentUniqueId(components));
            return replica;
        }

        /// <summary>
        /// Joins the parts' unique ids with '#' in group order, e.g. ids X and Y give X#Y, so the
        /// same parts in the same order yield the same id.
        /// </summary>
        private string GetMultipartComponentUniqueId(IList<HarnessComponent> components) => string.Join('#'.ToString(), components.Select(c => c.GetUniqueId()));
        private IReadOnlyList<Layer2Id> GetSubComponentsIds(IList<HarnessComponent> components) => components.Select(c => c.Id).ToList();

        private void ReplicatePins(ISchDataHarnessComponent multipartSchHarnessComponent, IList<HarnessComponent> components, out IReadOnlyList<HarnessPin> harnessPins)
        {
            var replicatedPartIds = new HashSet<int>();
            var replicatedPins = new List<(HarnessPin, ISchDataHarnessPin)>();
            foreach (var harnessComponent in components)
            {
                // The part ids recorded here decide which of the first part's pins are still
                // missing in the second loop.
                replicatedPartIds.Add(harnessComponent.CurrentPartId);
                foreach (var pin in HarnessDocumentModelBuilderUtils.CollectDataPinsFromCurrentPartAndDisplayMode(harnessComponent))
                {
                    var replicatedPin = (ISchDataHarnessPin)pin.DataObject.Replicate();
                    // The wrapper is built from the original pin together with the part that
                    // supplied it.
                    var replicatedHarnessPin = new HarnessPin((HarnessPin)pin, harnessComponent);

                    multipartSchHarnessComponent.Add(replicatedPin);
                    replicatedPins.Add((replicatedHarnessPin, replicatedPin));
                }
            }

            var firstHarnessComponent = components.First();
            // Adds the first part's pins that are owned by parts not in the group, e.g. with parts
            // 1 and 2 grouped, pins owned by part 0 or part 3 come from here. These wrappers take
            // the replicated pin's unique id as their id.
            foreach (var pin in firstHarnessComponent.DataObject.GetObjects<ISchDataPin>(pin => !replicatedPartIds.Contains(pin.GetOwnerPartId())))
            {
                var replicatedPin = (ISchDataHarnessPin)pin.Replicate();
                var replicatedHarnessPin = new HarnessPin(new Layer2Id(replicatedPin.GetUniqueId()), replicatedPin, firstHarnessComponent);

                multipartSchHarnessComponent.Add(replicatedPin);
                replicatedPins.Add((replicatedHarnessPin, replicatedPin));
            }

            // Runs after both loops, so shared pins gathered from several parts are all present
            // before one of them is chosen to keep.
            RemoveDuplicatedSharedPins(multipartSchHarnessComponent, replicatedPins);
            harnessPins = replicatedPins.Select(pinInfo => pinInfo.Item1).ToList();
        }

        private void RemoveDuplicatedSharedPins(ISchDataHarnessComponent multipartSchHarnessComponent, List<(HarnessPin, ISchDataHarnessPin)> pins)
        {
            // Only pins with owner part id 0 are checked, grouped by designator, and a designator
            // seen once is left alone. GroupBy reads the whole list before yielding the first
            // group, so removing from pins inside the loop does not disturb the enumeration.
            foreach (var group in pins.Where(pinInfo => pinInfo.Item2.GetOwnerPartId() == 0).GroupBy(pinInfo => pinInfo.Item1.Designator).Where(group => group.Count() > 1))
            {
                // Prefers the first copy whose cavities include one with a part. When no copy has
                // one, FirstOrDefault returns a default tuple whose Item1 is null, and the first
                // copy is kept instead.
                var firstSharedPinWithCavities = group.FirstOrDefault(pinInfo => pinInfo.Item1.Cavities.SelectMany(cavities => cavities.Value).Any(cavity => cavity.HasPart)).Item1
                    ?? group.First().Item1;
                foreach (var pinInfo in group.Where(pinInfo => pinInfo.Item1 != firstSharedPinWithCavities))
                {
                    // Each dropped copy is removed both from the replicated component and from the
                    // list that becomes the returned pins.
                    multipartSchHarnessComponent.Remove(pinInfo.Item2);
                    pins.Remove(pinInfo);
                }
            }
        }

        private void ReplicateParameters(ISchDataHarnessComponent multipartSchHarnessComponent, IList<HarnessComponent> components)
        {
            var parameters = new Dictionary<string, ISchDataGraphicalObject>();
            foreach (var harnessComponent in components)
            {
                foreach (var parameter in harnessComponent.Parameters)
                {
                    // For each parameter name the first part in group order wins, so a name
                    // present in two parts is replicated once, from the first part's object.
                    if (!parameters.ContainsKey(parameter.Name))
                        parameters.Add(parameter.Name, (ISchDataGraphicalObject)parameter.DataObject);
                }
            }

            foreach (var parameter in parameters.Values)
            {
                var replicatedParameter = parameter.Replicate();
                multipartSchHarnessComponent.Add(replicatedParameter);
            }
        }

        /// <summary>
        /// Supplies the keys for the collection pass; each key is handed back to
        /// GetMultipartComponentGroup to get its parts.
        /// </summary>
        public abstract IEnumerable<MultipartComponentData> GetMultipartComponentData();
        public abstract IEnumerable<HarnessComponent> GetMultipartComponentGroup(MultipartComponentData componentData);
    }
}
