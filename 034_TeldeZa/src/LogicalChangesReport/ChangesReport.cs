using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_Comparison.Interfaces;
using RT_Workspace;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using TeldeZa.Matching;

namespace TeldeZa.LogicalChangesReport
{
    /// <summary>
    /// This is the most important class that allows to track logical changes. Especially, in pads routing that otherwise
    /// would be treated as objects deletion-addition.
    /// Preliminary items analysis must be done first, for each document add changes (added, removed or changed items).
    /// Then Build method must be called.
    /// </summary>
    internal class ChangesReport
    {
        private readonly Dictionary<string, NetChanges> nets = new Dictionary<string, NetChanges>();
        private readonly List<DocumentChanges> documents = new List<DocumentChanges>();


        public ChangesReport(ProjectDocumentPairs documentPairs)
        {
            FillDocumentList(documentPairs);
        }

        public IEnumerable<NetChanges> Nets => nets.Values;

        public IEnumerable<DocumentChanges> Documents => documents;

        public int GetDifferenceCount()
        {
            // Each changed net counts as one difference, however many members it has.
            return nets.Count + documents.Sum(d => d.DifferenceCount);
        }

        private string GetProjectPathFromDocument(IDocument document)
        {
            if (document == null)
            {
                return null;
            }

            var project = document?.DM_Project();
            // Free documents and documents without a project report their folder, not a project
            // file path. Returns null when there are no documents.
            return project == null || project.IsFreeDocumentsProject() ? Path.GetDirectoryName(document.DM_FullPath()) : project.DM_ProjectFullPath();
        }

        public string GetBaseProjectPath()
        {
            return GetProjectPathFromDocument(documents.FirstOrDefault()?.BaseDocument);
        }

        public string GetProjectPath()
        {
            return GetProjectPathFromDocument(documents.FirstOrDefault()?.Document);
        }

        private void FillDocumentList(ProjectDocumentPairs documentPairs)
        {
            foreach (var pair in documentPairs.Documents)
            {
                var baseDocument = pair.BaseDocument; // Can be null if the document was added
                var document = pair.Document;  // Can be null if the document was removed              
                // At least one side of each pair is expected to be present; the id, path and file
                // name come from whichever side exists.
                var anyDocument = pair.BaseDocument ?? pair.Document;
                
                var changesKind = CommonHelper.AssumeChangesKind(baseDocument, document);

                documents.Add(
                    new DocumentChanges(
                        baseDocument,
                        document,
                        changesKind,
                        anyDocument.GetId(),
                        anyDocument.DM_FullPath(),
                        anyDocument.DM_FileName()
                    )
                );
            }
        }

        private DocumentChanges GetDocumentChangesById(string id)
        {
            foreach (var docChanges in documents)
            {
                // An id matches either side of a pair, so an object from the base or the new
                // project finds the same entry. Returns null when no document matches, and callers
                // that dereference the result assume one always does.
                if (!CommonHelper.SameText(id, docChanges.BaseDocument?.GetId()) && !CommonHelper.SameText(id, docChanges.Document?.GetId()))
                {
                    continue;
                }

                return docChanges;
            }

            return null;
        }

        public ICMP_DocumentChanges GetDocumentChanges(IDocument document)
        {
            return GetDocumentChangesById(document.GetId());
        }

        private DocumentChanges GetDocumentChanges(IDMObject obj)
        {
            return GetDocumentChangesById(obj.GetId());
        }

        /// <summary>
        /// IMPORTANT: This method must be called after all Report's AddXXX methods, i.e. addition/deletion/change are tracked
        /// </summary>
        public void Build()
        {
            // Build the report for each logically separate document 
            foreach (var doc in Documents)
            {
                doc.BuildReport();
            }

            // A single assigner is shared by all documents, so group numbering runs across the
            // whole project rather than restarting for each document.
            var groupAssigner = new GroupAssigner();
            foreach (var doc in documents)
            {
                doc.BuildGroups(groupAssigner);
            }

            // Create a dictionary with all pins from PCB documents in the project 
            var throughProjectPinList = Documents.SelectMany(d => d.GetItemsRecursively()).Where(i => i.ObjectKind == TWorkspaceObjectId.eIdPin).GroupBy(i => GetPinKey((INetItem)i.AnyObject)).ToDictionary(g => g.Key, g => g.First());

            // This step runs before indexing. AddNetItemsToIndex checks FindItemByUniqueIdPath and
            // skips members the net already holds, so replacements must be made first.
            foreach (var net in Nets)
            {
                FixMissingNetItems(net, throughProjectPinList);
            }

            // Add pins and connections of the changed nets to the document index.
            // This step must be the last, because the changes report automatically gathers all events
            foreach (var net in Nets)
            {
                AddNetItemsToIndex(net, throughProjectPinList);
            }
        }

        /// <summary>
        /// Creates a pin full name that includes Schematic path name, project path name and pin designator
        /// </summary>
        private string GetPinKey(INetItem pin)
        {
            return pin.DM_FullPinName();
        }

        /// <summary>
        /// This function is needed to find an equivalent pin in the same project if it is modified.
        /// A good example is a part of unrouted net that is connected with another part that was modified.
        /// The modification affects routing, but since we want to highlight this modification in the unrouted net, we want to add
        /// the corresponding modified object in the base project to this group (the unrouted net part)
        /// </summary>
        private void FixMissingNetItems(NetChanges netChanges, Dictionary<string, ObjectChanges> throughProjectPinList)
        {
            // Only pads that exist in the base but not in the new version and carry no change kind
            // of their own are re-examined. An explicitly added, removed or changed pad keeps its
            // own record.
            var removedItems = netChanges.Items.Where(objectChanges => objectChanges.BaseObject != null && objectChanges.Object == null && objectChanges.ChangesKind == TCMP_ChangesKind.NotChanged && objectChanges.ObjectKind == TWorkspaceObjectId.eIdPin).ToList();

            foreach (var removedObject in removedItems)
            {
                var pinKey = GetPinKey((INetItem)removedObject.AnyObject);

                // When we can not find a removed pad, we should look for a pad with the same name
                if (throughProjectPinList.TryGetValue(pinKey, out var pinChanges))
                {
                    netChanges.RemoveItem(removedObject);
                    var newObjectChanges = new ObjectChanges(removedObject.BaseObject, pinChanges.Object, pinChanges.ChangesKind, netChanges, pinChanges.UniqueIdPath, pinChanges.Handle, removedObject.DisplayText)
                    {
                        // Mark it as removed
                        NetItemChangesKind = removedObject.NetItemChangesKind
                    };
                    netChanges.AddItem(newObjectChanges);
                    continue;
                }

                SystemLogger.Warn($"Potential problem: the change \"{pinKey}\" is not related to deletion and also does not contain a reference to the target object");
            }
        }

        private IEnumerable<IDMObject> GetNetMembers(INet net)
        {
            if (net == null)
            {
                return Enumerable.Empty<IDMObject>();
            }

            return net.GetLines().Concat<IDMObject>(net.GetNetItems());
        }

        private IEnumerable<ObjectPair<IDMObject>> MatchNetMembers(INet baseNet, INet net)
        {
            var matchingMethodsProvider = new MatchingMethodsProvider<IDMObject>(
                new MatchingMethodsProvider<IDMObject>.MatchingMethod[]
                {
                    // Match net lines by display text, other members by handle
                    obj =>
                    {
                        // Net lines are matched by display text, other members by handle. The
                        // handle is resolved in the member's own document, so each member must
                        // belong to a document in this report.
                        if (obj is ILine)
                        {
                            return obj.GetDisplayText();
                        }

                        GetDocumentChanges(obj).GetObjectHandle(obj, out var handle);
                        return handle;
                    }
                });

            var matcher = new ObjectGroupsMatcher<IDMObject, TWorkspaceObjectId>(obj => obj.DM_ObjectKind(), g => matchingMethodsProvider);

            var baseNetMembers = GetNetMembers(baseNet);
            var netMembers = GetNetMembers(net);
            return ((CollectionMatcher<IDMObject>)matcher).Match(baseNetMembers, netMembers);
        }

        private void AddNetItemsToIndex(NetChanges netChanges, Dictionary<string, ObjectChanges> throughProjectPinList)
        {
            var members = MatchNetMembers(netChanges.BaseNet, netChanges.Net);

            foreach (var pair in members)
            {
                var baseObj = pair.Obj1;
                var obj = pair.Obj2;
                var anyObj = obj ?? baseObj;
                var anyObjKind = anyObj.DM_ObjectKind();
                var docChanges = GetDocumentChanges(anyObj);

                // Members that have no handle in their document cannot be drawn or indexed, so
                // they are skipped.
                if (!docChanges.GetObjectHandle(anyObj, out var objHandle))
                {
                    continue;
                }

                var objChanges = docChanges.FindItemByHandle(objHandle);
                if (objChanges == null && anyObjKind == TWorkspaceObjectId.eIdPin)
                {
                    throughProjectPinList.TryGetValue(GetPinKey((INetItem)anyObj), out objChanges);
                }

                // The kind comes only from which side of the match is present. A member present on
                // both sides is ckNone even if its properties differ; property changes are
                // recorded elsewhere.
                var objChangesKind = baseObj == null && obj != null ? TCMP_ChangesKind.Added :
                    baseObj != null && obj == null ? TCMP_ChangesKind.Removed :
                    TCMP_ChangesKind.NotChanged;

                if (objChanges == null)
                {
                    var forHighlighting = objChangesKind;

                    if (anyObj is ILine)
                    {
                        // Skip removed net lines unless the net itself was removed
                        if (objChangesKind == TCMP_ChangesKind.Removed && netChanges.ChangesKind != TCMP_ChangesKind.Removed)
                        {
                            continue;
                        }

                        // Use net graphical changes for netlines
                        forHighlighting = netChanges.GraphicalChangesKind ?? netChanges.ChangesKind;
                    }

                    docChanges.MarkObjectForDrawing(objHandle, forHighlighting);
                }
                else if (anyObjKind == TWorkspaceObjectId.eIdPin && objChanges.ChangesKind == TCMP_ChangesKind.NotChanged && objChanges.ChangesKind != objChangesKind)
                {
                    docChanges.MarkObjectForDrawing(objHandle, objChangesKind);
                }

                var uniqueIdPath = anyObj.GetUniqueId();
                // A member is listed at most once per net, keyed by unique id path. This keeps
                // repeated Build steps and FixMissingNetItems replacements from adding duplicates.
                if (netChanges.FindItemByUniqueIdPath(uniqueIdPath) == null)
                {
                    if (objChanges == null)
                    {
                        // A fresh record is created only for the net's own list and is not added
                        // to the document, so it does not count toward the document's differences.
                        objChanges = new ObjectChanges(baseObj, obj, objChangesKind, docChanges, uniqueIdPath, objHandle, anyObj.GetDisplayText());
                    }

                    netChanges.AddItem(objChanges);
                }
            }
        }

        public NetChanges FindNetChanges(string netId)
        {
            return nets.TryGetValue(netId, out var netChanges) ? netChanges : null;
        }

        private NetChanges GetOrAddNetChanges(INet baseNet, INet net, TCMP_ChangesKind changesKind)
        {
            var anyNet = net ?? baseNet;
            var netId = anyNet.DM_FullNetName();

            var netChanges = FindNetChanges(netId);
            if (netChanges != null)
            {
                return netChanges;
            }

            var fullPath = anyNet.DM_ShortDescriptorString();

            netChanges = new NetChanges(
                baseNet,
                net,
                changesKind,
                null,
                netId,
                null,
                fullPath
            );

            nets.Add(netId, netChanges);

            return netChanges;
        }

        /// <summary>
        /// IMPORTANT: ObjectChanges can reference only DocumentChanges, hence we're guaranteed to always receive a DMObject
        /// </summary>
        private ObjectChanges AddObjectChanges(IDMObject baseObject, IDMObject obj, TCMP_ChangesKind changesKind, bool findExisting)
        {
            var anyObj = obj ?? baseObject;
            var docChanges = GetDocumentChanges(anyObj);

            // Returns null when the object has no handle; its callers then record nothing for it.
            if (!docChanges.GetObjectHandle(anyObj, out var objHandle))
            {
                return null;
            }

            var uniqueId = anyObj.GetUniqueId();

            ObjectChanges objectChanges = null;

            if (findExisting)
            {
                // Lookup uses the unique id path when there is one and falls back to the handle.
                // Added and removed objects skip the lookup and always get a new record.
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    objectChanges = docChanges.FindItemByUniqueIdPath(uniqueId);
                }
                else
                {
                    objectChanges = docChanges.FindItemByHandle(objHandle);
                }
            }

            if (objectChanges != null)
            {
                return objectChanges;
            }

            objectChanges = new ObjectChanges(
                baseObject,
                obj,
                changesKind,
                docChanges,
                uniqueId, 
                objHandle,
                anyObj.GetDisplayText()
            );
            docChanges.AddItem(objectChanges);

            return objectChanges;
        }

        public ObjectChanges GetOrAddObjectChanges(IDMObject baseObject, IDMObject obj)
        {
            var changesKind = CommonHelper.AssumeChangesKind(baseObject, obj);
            return AddObjectChanges(baseObject, obj, changesKind, true);
        }

        public void AddExtraMember(IDMObject baseObject, IDMObject obj, IDMObject baseMember, IDMObject member)
        {
            var anyObject = obj ?? baseObject;

            if (anyObject is INet)
            {
                // Extra net members mark the net as changed. Its graphical kind is ckNone, so net
                // lines are not highlighted just because members moved.
                var netChanges = GetOrAddNetChanges((INet)baseObject, (INet)obj, TCMP_ChangesKind.Updated);
                netChanges.GraphicalChangesKind = TCMP_ChangesKind.NotChanged;

                var docChanges = GetDocumentChanges(anyObject);
                var netItemChanges = netChanges.AddItem(baseMember, member, docChanges, TCMP_ChangesKind.NotChanged);
                netItemChanges.NetItemChangesKind = CommonHelper.AssumeNetItemChangesKind(baseMember, member);
            }
            else if (anyObject is IObjectClass)
            {
                var objChanges = GetOrAddObjectChanges(baseObject, obj);
                objChanges?.AddItem(baseMember, member);
            }
        }

        public void AddAddedObject(IDMObject obj)
        {
            switch (obj.DM_ObjectKind())
            {
                case TWorkspaceObjectId.eIdNet:
                    GetOrAddNetChanges(null, (INet)obj, TCMP_ChangesKind.Added);
                    break;
                // Pads are handed to their document instead of getting a plain record, so pad
                // routing can be tied to nets later.
                case TWorkspaceObjectId.eIdPin:
                    GetDocumentChanges(obj).AddAddedObject(obj);
                    break;
                default:
                    AddObjectChanges(null, obj, TCMP_ChangesKind.Added, false);
                    break;
            }
        }

        public void AddRemovedObject(IDMObject obj)
        {
            switch (obj.DM_ObjectKind())
            {
                case TWorkspaceObjectId.eIdNet:
                    GetOrAddNetChanges((INet)obj, null, TCMP_ChangesKind.Removed);
                    break;
                case TWorkspaceObjectId.eIdPin:
                    GetDocumentChanges(obj).AddRemovedObject(obj);
                    break;
                default:
                    AddObjectChanges(obj, null, TCMP_ChangesKind.Removed, false);
                    break;
            }
        }

        private void AddChangedProperty<TObj>(string oldValue, string newValue, DmObjectProperty property, ChangesContainer<TObj> container, string variantName) where TObj : IDMObject
        {
            var changedProperty = new ChangedProperty(property, property.GetName(), oldValue, newValue, variantName);
            // No container when the object has no handle in its document: nothing is recorded.
            container?.AddChangedProperty(changedProperty);
        }

        private void AddChangedProperty<TObj>(IDMObject baseObject, IDMObject obj, DmObjectProperty property, ChangesContainer<TObj> container) where TObj : IDMObject
        {
            // Both objects must be present, because the old and new values are read from each.
            AddChangedProperty(baseObject.GetPropertyValue(property), obj.GetPropertyValue(property), property, container, null);
        }

        /// <summary>
        /// This function adds a difference between two objects to the associated lists of changes
        /// </summary>
        public void AddPropertyDifference(IDMObject baseObject, IDMObject obj, DmObjectProperty property)
        {
            if (obj.DM_ObjectKind() == TWorkspaceObjectId.eIdNet)
            {
                var netChanges = GetOrAddNetChanges((INet)baseObject, (INet)obj, TCMP_ChangesKind.Updated);
                // An existing record may hold ckNone, so a property difference raises it to
                // ckChanged. Added and removed kinds are left as they are.
                if (netChanges.ChangesKind == TCMP_ChangesKind.NotChanged)
                {
                    netChanges.ChangesKind = TCMP_ChangesKind.Updated;
                }

                AddChangedProperty(baseObject, obj, property, netChanges);
            }
            else
            {
                var objChanges = AddObjectChanges(baseObject, obj, TCMP_ChangesKind.Updated, true);
                AddChangedProperty(baseObject, obj, property, objChanges);
            }
        }

        /// <summary>
        /// This function is used for NetItems only, i.e. the object connected to a net such as a pin
        /// </summary>
        public void AddPropertyDifference(IDMObject baseObject, IDMObject obj, IDMObject baseOwner, IDMObject owner, DmObjectProperty property)
        {
            // The member's difference is recorded under its owner, whose record is created or
            // reused with a kind inferred from which owner sides exist.
            var objectChanges = GetOrAddObjectChanges(baseOwner, owner);
            var objMemberChanges = objectChanges?.AddItem(baseObject, obj);

            AddChangedProperty(baseObject, obj, property, objMemberChanges);
        }

        public void AddPropertyDifference(IDMObject baseObject, IDMObject obj, IDMObject baseOwner, IDMObject owner, DmObjectProperty property, string variantName, string baseValue, string value)
        {
            var objectChanges = GetOrAddObjectChanges(baseOwner, owner);
            var objMemberChanges = objectChanges?.AddItem(baseObject, obj);

            AddChangedProperty(baseValue, value, property, objMemberChanges, variantName);
        }
    }
}
