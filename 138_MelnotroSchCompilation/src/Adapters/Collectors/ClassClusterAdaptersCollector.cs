using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class ClassClusterAdaptersCollector
    {
        /// <summary>
        /// Inputs given at construction; nothing is computed until CollectClassClusterAdapters
        /// runs, and each call builds new cluster objects from them.
        /// </summary>
        private readonly DocumentFlattenedAdapter documentFlattened;
        private readonly IReadOnlyList<ComponentClassAdapter> componentClasses;
        private readonly NetClassAdaptersContainer netClassesContainer;

        public ClassClusterAdaptersCollector(
            DocumentFlattenedAdapter documentFlattened, 
            IReadOnlyList<ComponentClassAdapter> componentClasses,
            NetClassAdaptersContainer netClassesContainer)
        {
            this.documentFlattened = documentFlattened;
            this.componentClasses = componentClasses;
            this.netClassesContainer = netClassesContainer;
        }

        public IReadOnlyList<ClassClusterAdapter> CollectClassClusterAdapters()
        {
            // The map must come from this first step, since the three later steps only look
            // clusters up by document id and never create them; a document left out here gets no
            // component classes, net classes or place in the hierarchy.
            var classClustersList = CreateClassClusterAdapters(out var documentIdToClassCluster);
            AddComponentClassAdaptersToClassClusterAdapters(documentIdToClassCluster);
            AddNetClassAdaptersToClassClusterAdapters(documentIdToClassCluster);
            BuildHierarchyOfClassClusterAdapters(documentIdToClassCluster);

            return classClustersList;
        }

        private IReadOnlyList<ClassClusterAdapter> CreateClassClusterAdapters(out Dictionary<Layer3Id, ClassClusterAdapter> documentIdToClassCluster)
        {
            var classClustersList = new List<ClassClusterAdapter>();
            documentIdToClassCluster = new Dictionary<Layer3Id, ClassClusterAdapter>();

            var projectAdapter = documentFlattened.Project;
            var projectOptions = projectAdapter.ProjectOptions;

            foreach (var documentPhysicalAdapter in projectAdapter.GetDocumentPhysicalAdapters())
            {
                // The options are looked up by the document's full path, and a cluster is made
                // only when they set GenerateClassCluster.
                if (!projectOptions.DocumentsOptions.GetOrDefault(documentPhysicalAdapter.DM_FullPath()).GenerateClassCluster)
                    continue;
                
                var classClusterName = documentPhysicalAdapter.DM_PhysicalRoomName() + "_StructureClass";
                
                // Names are compared ignoring case, so a later document whose room name differs
                // only in case (for example "ROOM1" after "Room1") gets no cluster and no map
                // entry; the first document keeps the name.
                if (classClustersList.Find(classCluster => string.Equals(classCluster.Name, classClusterName,StringComparison.OrdinalIgnoreCase)) != null)
                    continue;

                var classCluster = new ClassClusterAdapter(Layer3Id.Create(), classClusterName, documentPhysicalAdapter);
                classClustersList.Add(classCluster);
                documentIdToClassCluster.Add(documentPhysicalAdapter.Id, classCluster);
            }

            // Sorting after the map is filled does not disturb it, because the map holds the
            // cluster objects themselves, not positions in the list.
            classClustersList.Sort((classCluster1, classCluster2) => AlphaNumericComparatorFast.CompareStr(classCluster1.Name, classCluster2.Name));
            return classClustersList;
        }

        private void AddComponentClassAdaptersToClassClusterAdapters(IReadOnlyDictionary<Layer3Id, ClassClusterAdapter> documentIdToClassCluster)
        {
            // Reused for every component class and cleared at the end of each iteration, so it
            // holds the distinct owner documents of one class at a time.
            var documentsWithComponentClasses = new List<Layer3Id>();
            
            foreach (var componentClassAdapter in componentClasses)
            {
                foreach (var component in UDMUtils.GetObjectAdapters<ComponentAdapter>(componentClassAdapter.MemberCount(), componentClassAdapter.GetMemberObject))
                {
                    // The owner document of a component's first sub-part stands for the whole
                    // component; the null-forgiving operator assumes SubParts is set, and First
                    // throws if it is empty.
                    var componentDocument = component.SubParts!.First().OwnerDocument;
                    
                    // Skipping ids already seen means a class is added to a given cluster at most
                    // once, even when several of its components sit in the same document.
                    if (!documentsWithComponentClasses.Contains(componentDocument.Id))
                        documentsWithComponentClasses.Add(componentDocument.Id);
                }

                foreach (var documentId in documentsWithComponentClasses)
                {
                    if (documentIdToClassCluster.TryGetValue(documentId, out var classCluster))
                        classCluster.AddComponentClass(componentClassAdapter);
                }
                
                documentsWithComponentClasses.Clear();
            }
        }
        
        private void AddNetClassAdaptersToClassClusterAdapters(IReadOnlyDictionary<Layer3Id, ClassClusterAdapter> documentIdToClassCluster)
        {
            var autoGeneratedNetClassId = netClassesContainer.AutoGeneratedNetClassIdToDocumentId!;

            foreach (var netClassAdapter in netClassesContainer.NetClasses)
            {
                if (autoGeneratedNetClassId.TryGetValue(netClassAdapter.Id, out var documentId) &&
                    documentIdToClassCluster.TryGetValue(documentId, out var classCluster))
                {
                    classCluster.AddNetClass(netClassAdapter);
                } 
            }
        }
        
        private void BuildHierarchyOfClassClusterAdapters(IReadOnlyDictionary<Layer3Id, ClassClusterAdapter> documentIdToClassCluster)
        {
            foreach (var documentIdKey in documentIdToClassCluster.Keys)
            {
                if (documentIdToClassCluster.TryGetValue(documentIdKey, out var classCluster))
                {
                    // A cluster is added to the cluster of each parent document that has one;
                    // parents without a cluster are skipped, and this pass does not look past them
                    // for a further ancestor.
                    foreach (var physicalDocumentAdapter in classCluster.OwnerDocument.GetParentDocuments())
                    {
                        if(documentIdToClassCluster.TryGetValue(physicalDocumentAdapter.Id, out var parentClassCluster))
                            parentClassCluster.AddClassCluster(classCluster);
                    }
                } 
            }
        }
    }
}
