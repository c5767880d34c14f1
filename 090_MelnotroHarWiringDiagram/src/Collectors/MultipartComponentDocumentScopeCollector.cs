/*
 * Keeps a map from multipart keys to the components that are their parts, updated incrementally
 * from add, delete and change records, and offers its keys and part lists to the base collection
 * pass. Components with at most one part are ignored on both add and remove.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.Collectors
{
    public class MultipartComponentDocumentScopeCollector : MultipartComponentBaseCollector
    {
        private readonly MultiMap<MultipartComponentData, HarnessComponent> multipartComponentDataToComponents;
        public IReadOnlyMultiMap<MultipartComponentData, HarnessComponent> MultipartComponentDataToComponents => multipartComponentDataToComponents;
        public MultipartComponentDocumentScopeCollector()
        {
            multipartComponentDataToComponents = new MultiMap<MultipartComponentData, HarnessComponent>();
        }
        public MultipartComponentDocumentScopeCollector(MultipartComponentDocumentScopeCollector other) : base(other)
        {
            // Unlike the base fields, which are shared with the other collector, this map is a new
            // MultiMap built from the other one's.
            multipartComponentDataToComponents = new MultiMap<MultipartComponentData, HarnessComponent>(other.multipartComponentDataToComponents);
        }

        public void CollectChanges(IEnumerable<ChangeData<HarnessComponent>> changes)
        {
            foreach (var change in changes)
            {
                if (change.IsAdded)
                    AddPart(change.NewObject);
                else if (change.IsDeleted)
                    RemovePart(change.OrgObject);
                else
                {
                    // Changed part is handled as Deleted => Added part
                    RemovePart(change.OrgObject);
                    // Removing first lets a part whose key changed move to its new key instead of
                    // also staying under the old one.
                    AddPart(change.NewObject);
                }
            }
        }

        public override IEnumerable<MultipartComponentData> GetMultipartComponentData()
        {
            return multipartComponentDataToComponents.Keys;
        }
        public override IEnumerable<HarnessComponent> GetMultipartComponentGroup(MultipartComponentData componentData)
        {
            if (multipartComponentDataToComponents.TryGetValue(componentData, out var components))
                return components;

            // An unknown key gives an empty sequence, so the base pass adds nothing for it.
            return Enumerable.Empty<HarnessComponent>();
        }
        private void AddPart(HarnessComponent harnessComponent)
        {
            if (!IsMultipartComponent(harnessComponent))
                return;

            multipartComponentDataToComponents.Add(new MultipartComponentData(harnessComponent), harnessComponent);
        }
        private void RemovePart(HarnessComponent harnessComponent)
        {
            if (!IsMultipartComponent(harnessComponent))
                return;

            // The key is rebuilt from the component, so the entry is found only if this key
            // matches the one made when the part was added.
            multipartComponentDataToComponents.Remove(new MultipartComponentData(harnessComponent), harnessComponent);
        }
        private bool IsMultipartComponent(HarnessComponent harnessComponent) => harnessComponent.GetPartsCount() > 1;
    }
}
