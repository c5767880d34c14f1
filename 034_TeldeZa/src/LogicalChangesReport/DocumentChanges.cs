/*
 * Collects the changes found in one document pair and turns them into report data. During
 * comparison, AddItem stores object changes and indexes the changed ones by handle, while added
 * and removed objects and drawing marks are kept aside. BuildReport then adds unchanged components
 * with their parts, pins and parameters from the current document, attaches the kept added and
 * removed net items to their owning part's entry, runs the interpreter over each top-level item
 * and indexes the result again. The ICMP_DocumentChanges getters expose paths, ids, kind and
 * output files through COM marshalling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_Workspace;
namespace TeldeZa.LogicalChangesReport
{
    [DebuggerDisplay("{Handle}")]
    public class DocumentChanges : ChangesContainer<IDocument>, ICMP_DocumentChanges
    {
        /// <summary>
        /// Index of items whose kind is Updated, Added or Removed, keyed by handle; the first item
        /// stored for a handle wins, and its count is DifferenceCount.
        /// </summary>
        private readonly Dictionary<string, ObjectChanges> itemsByHandle = new Dictionary<string, ObjectChanges>();
        /// <summary>
        /// Kinds recorded for drawing, keyed by handle; the first mark for a handle wins and takes
        /// precedence over the indexed kind in GetDrawingChangesKind.
        /// </summary>
        private readonly Dictionary<string, TCMP_ChangesKind> drawingChanges = new Dictionary<string, TCMP_ChangesKind>();
        private readonly List<Tuple<TCMP_OutputFileFormat, string>> outputs = new List<Tuple<TCMP_OutputFileFormat, string>>();
        /// <summary>
        /// Added and removed objects wait here until BuildReport, which processes and then clears
        /// both lists.
        /// </summary>
        private readonly List<IDMObject> addedObjects = new List<IDMObject>();
        private readonly List<IDMObject> removedObjects = new List<IDMObject>();
        public DocumentChanges(IDocument baseDocument, IDocument document, TCMP_ChangesKind changesKind, string uniqueIdPath, string handle, string caption)
            : base(baseDocument, document, changesKind, null, uniqueIdPath, handle, caption)
        {
            // DocumentKind is captured once and passed to each handle lookup through
            // GetObjectHandle; an id is null when its side of the pair is missing.
            DocumentKind = AnyObject.DM_DocumentKind();
            DocumentId = (document != null ? document.DM_DocumentID() : null);
            BaseDocumentId = (baseDocument != null ? baseDocument.DM_DocumentID() : null);
        }

        public IDocument BaseDocument => BaseObject;
        public IDocument Document => Object;
        public string DocumentKind { get; }
        public string BaseDocumentId { get; }
        public string DocumentId { get; }
        public string BaseDocumentPath => BaseDocument?.DM_FullPath();
        public string DocumentPath => Document?.DM_FullPath();
        public IEnumerable<Tuple<TCMP_OutputFileFormat, string>> Outputs => outputs;

        public void AddOutputFile(TCMP_OutputFileFormat format, string fileName)
        {
            outputs.Add(Tuple.Create(format, fileName));
        }

        /// <summary>
        /// Counts distinct handles of changed items, so NotChanged items and items without a handle
        /// add nothing.
        /// </summary>
        public override int DifferenceCount => itemsByHandle.Count;

        public TCMP_ChangesKind GetChangesKind(string objectHandle)
        {
            ObjectChanges item;
            item = FindItemByHandle(objectHandle);
            // A handle missing from the index, including a null or empty one, reads as NotChanged.
            return item != null ? item.ChangesKind : TCMP_ChangesKind.NotChanged;
        }

        public TCMP_ChangesKind GetDrawingChangesKind(string objectHandle)
        {
            TCMP_ChangesKind result;
            // A drawing mark overrides the indexed kind; without one, the result is the same as
            // GetChangesKind.
            return drawingChanges.TryGetValue(objectHandle, out result) ? result : GetChangesKind(objectHandle);
        }

        public ObjectChanges FindItemByHandle(string objectHandle)
        {
            if (string.IsNullOrEmpty(objectHandle))
                return null;
            ObjectChanges result;
            return (itemsByHandle.TryGetValue(objectHandle, out result) ? result : null);
        }

        public ObjectChanges FindItem(IDMObject obj)
        {
            // The unique id is preferred; if it is non-empty the handle is never tried, even when
            // the unique id finds nothing.
            var edid = EdpHelper.GetUniqueId(obj);
            if (!string.IsNullOrEmpty(edid))
                return FindItemByUniqueIdPath(edid);
            string handle;
            // When no handle can be obtained either, the object is reported as not found.
            if (GetObjectHandle(obj, out handle))
                return FindItemByHandle(handle);
            return null;
        }

        public bool GetObjectHandle(IDMObject obj, out string handle)
        {
            return EdpHelper.GetObjectHandle(obj, DocumentKind, out handle);
        }

        public override void AddItem(ObjectChanges item)
        {
            base.AddItem(item);
            // Indexing at add time lets handle lookups work during the comparison, before
            // BuildReport runs.
            AddObjectToIndex(item);
        }

        public void MarkObjectForDrawing(string objectHandle, TCMP_ChangesKind changesKind)
        {
            // A second mark for the same handle is ignored, so the first kind stays.
            if (!drawingChanges.ContainsKey(objectHandle))
                drawingChanges.Add(objectHandle, changesKind);
        }

        private void AddObjectToIndex(ObjectChanges objectChanges)
        {
            var handle = objectChanges.Handle;
            if (string.IsNullOrEmpty(handle))
                return;
            // NotChanged items are left out of the index, and any kind other than the four listed
            // throws.
            switch (objectChanges.ChangesKind)
            {
                case TCMP_ChangesKind.NotChanged:
                    break;
                case TCMP_ChangesKind.Updated:
                case TCMP_ChangesKind.Added:
                case TCMP_ChangesKind.Removed:
                    if (!itemsByHandle.ContainsKey(handle))
                        itemsByHandle.Add(handle, objectChanges);
                    break;
                default:
                    throw new NotImplementedException($"Not Implemented TCMP_ChangesKind: {objectChanges.ChangesKind}");
            }
        }

        public void AddAddedObject(IDMObject obj)
        {
            addedObjects.Add(obj);
        }

        public void AddRemovedObject(IDMObject obj)
        {
            removedObjects.Add(obj);
        }

        /// <summary>
        /// Only net items are handled; other objects, and net items whose part has no entry in the
        /// report, are dropped silently.
        /// </summary>
        private void ProcessNestedObject(IDMObject obj, TCMP_ChangesKind changesKind)
        {
            var netItem = obj as INetItem;
            if (netItem == null)
                return;
            var part = netItem.DM_Part();
            var partChanges = FindItem(part);
            if (partChanges == null)
                return;
            switch (changesKind)
            {
                case TCMP_ChangesKind.Added:
                    // A pin already present as NotChanged, for example one added by
                    // AddRemainingItemsToComponent earlier in the same BuildReport, is upgraded to
                    // Added rather than duplicated.
                    var pin = partChanges.FindItemByUniqueIdPath(EdpHelper.GetUniqueId(obj));
                    if (pin == null)
                        partChanges.AddItem(null, obj);
                    else if (pin.ChangesKind == TCMP_ChangesKind.NotChanged)
                        pin.ChangesKind = TCMP_ChangesKind.Added;
                    break;
                case TCMP_ChangesKind.Removed:
                    // A removed item is always added as a new entry holding only its base object.
                    partChanges.AddItem(obj, null);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(changesKind.ToString());
            }
            // A part that gained or lost a nested item becomes Updated, but a part already Added
            // or Removed keeps its kind.
            if (partChanges.ChangesKind == TCMP_ChangesKind.NotChanged)
                partChanges.ChangesKind = TCMP_ChangesKind.Updated;
        }

        private void ProcessNestedObjects()
        {
            // Removed items are processed before added ones; clearing the lists keeps a second
            // BuildReport from applying them twice.
            foreach (var dmObject in removedObjects)
                ProcessNestedObject(dmObject, TCMP_ChangesKind.Removed);
            removedObjects.Clear();
            foreach (var dmObject in addedObjects)
                ProcessNestedObject(dmObject, TCMP_ChangesKind.Added);
            addedObjects.Clear();
        }

        private void BuildIndex()
        {
            // Runs after ProcessNestedObjects and the interpreter so that items whose kind changed
            // from NotChanged, such as parts set to Updated, enter the index; entries already
            // indexed are not replaced, and only one level of children is visited.
            foreach (var item in Items)
            {
                AddObjectToIndex(item);
                foreach (var obj in item.Items)
                    AddObjectToIndex(obj);
            }
        }

        private void InterpretChanges()
        {
            foreach (var item in Items)
                ChangesInterpreter.Perform(item);
        }

        private void AddRemainingItemsToComponent(IComponent component, ObjectChanges changes, IEnumerable<string> existingHandles)
        {
            foreach (var dmPart in EdpHelper.GetParts(component))
            {
                var uniqueId = EdpHelper.GetUniqueId(dmPart);
                if (!string.IsNullOrEmpty(uniqueId) && changes.FindItemByUniqueIdPath(uniqueId) != null)
                    continue;
                string handle;
                GetObjectHandle(dmPart, out handle);
                if (!string.IsNullOrEmpty(handle) && existingHandles.Contains(handle))
                    continue;
                ObjectChanges pinChanges = new ObjectChanges(null, dmPart, TCMP_ChangesKind.NotChanged, this, uniqueId, handle, DiffHelper.GetDisplayText(dmPart));
                changes.AddItem(pinChanges);
            }
            foreach (var dmPin in EdpHelper.GetPins(component))
            {
                var uniqueId = EdpHelper.GetUniqueId(dmPin);
                if (!string.IsNullOrEmpty(uniqueId) && changes.FindItemByUniqueIdPath(uniqueId) != null)
                    continue;
                string handle;
                GetObjectHandle(dmPin, out handle);
                if (!string.IsNullOrEmpty(handle) && existingHandles.Contains(handle))
                    continue;
                var pinChanges = new ObjectChanges(null, dmPin, TCMP_ChangesKind.NotChanged, this, uniqueId, handle, DiffHelper.GetDisplayText(dmPin));
                changes.AddItem(pinChanges);
            }
        }

        private void AddRemainingItems(IDMObject obj, ObjectChanges changes)
        {
            // Snapshot of the children's handles taken before anything is added, with empty
            // handles left out.
            var existingHandles = new HashSet<string>(changes.Items.Select(i => i.Handle).Where(h => !string.IsNullOrEmpty(h)));
            var component = obj as IComponent;
            if (component != null)
                AddRemainingItemsToComponent(component, changes, existingHandles);
            // Parameters are filled in for any object, components included, using the same two
            // duplicate checks.
            foreach (var dmParameter in EdpHelper.GetParameters(obj, false))
            {
                var uniqueId = EdpHelper.GetUniqueId(dmParameter);
                if (!string.IsNullOrEmpty(uniqueId) && changes.FindItemByUniqueIdPath(uniqueId) != null)
                    continue;
                string handle;
                GetObjectHandle(dmParameter, out handle);
                if (!string.IsNullOrEmpty(handle) && existingHandles.Contains(handle))
                    continue;
                ObjectChanges pinChanges = new ObjectChanges(null, dmParameter, TCMP_ChangesKind.NotChanged, this, uniqueId, handle, DiffHelper.GetDisplayText(dmParameter));
                changes.AddItem(pinChanges);
            }
        }

        private void AddRemainingComponents()
        {
            // A pair without a current document, such as a removed one, has no components to fill
            // in.
            if (Document == null)
                return;
            foreach (IComponent dmComponent in EdpHelper.GetComponents(Document))
            {
                string handle;
                // Components for which no handle can be obtained are skipped along with their
                // children.
                if (!GetObjectHandle(dmComponent, out handle))
                    continue;
                var uniqueId = EdpHelper.GetUniqueId(dmComponent);
                // Looked up by unique id when one exists, otherwise by handle, the same order
                // FindItem uses.
                var componentChanges = !string.IsNullOrEmpty(uniqueId) ? FindItemByUniqueIdPath(uniqueId) : FindItemByHandle(handle);
                if (componentChanges == null)
                {
                    // An unchanged component gets an entry so its children can hang under it;
                    // AddItem does not index it because it is NotChanged.
                    componentChanges = new ObjectChanges(null, dmComponent, TCMP_ChangesKind.NotChanged, this, uniqueId, handle, DiffHelper.GetDisplayText(dmComponent));
                    AddItem(componentChanges);
                }
                AddRemainingItems(dmComponent, componentChanges);
            }
        }

        public void BuildReport()
        {
            // Order matters: components and pins must exist before nested objects are attached,
            // and indexing comes last so kinds set by the earlier steps are counted.
            AddRemainingComponents();
            ProcessNestedObjects();
            InterpretChanges();
            BuildIndex();
        }

        public void BuildGroups(GroupAssigner groupAssigner)
        {
            // Only top-level items are passed to the assigner, not their children.
            foreach (var item in Items)
                groupAssigner.AssignGroup(item);
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetBaseDocumentPath()
        {
            return BaseDocumentPath;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentPath()
        {
            return DocumentPath;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetBaseDocumentId()
        {
            return BaseDocumentId;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentId()
        {
            return DocumentId;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentKind()
        {
            return DocumentKind;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference GetDifferences()
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public TCMP_OutputFileInfo GetOutputFile(int argIndex)
        {
            // Outputs are kept in insertion order; an index outside 0 to GetOutputFileCount() - 1
            // throws from the list indexer.
            var item = outputs[argIndex];
            return new TCMP_OutputFileInfo { FileFormat = item.Item1, FilePath = item.Item2 };
        }

        public int GetOutputFileCount()
        {
            return outputs.Count;
        }

        public void SetBaseDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            throw new NotImplementedException();
        }

        public void SetDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            throw new NotImplementedException();
        }

        public void SetBaseDocumentId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            throw new NotImplementedException();
        }

        public void SetDocumentId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            throw new NotImplementedException();
        }

        public void SetDocumentKind([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            throw new NotImplementedException();
        }

        public void SetDifferences([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argValue)
        {
            throw new NotImplementedException();
        }

        public void ClearOutputFiles()
        {
            throw new NotImplementedException();
        }
    }
}
