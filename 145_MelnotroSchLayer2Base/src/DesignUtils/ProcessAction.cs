/*
 * Collects the schematic data objects added, updated and deleted within one context, a project
 * path plus a document path. Added and Updated share a guard set, so an object lands in at most
 * one of them, once. Deleted has no guard and accepts duplicates.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.Layer2Base.DesignUtils
{
    public class ProcessAction
    {
        /// <summary>
        /// Shared instance whose ProjectPath is null, so IsEmpty returns true for it.
        /// </summary>
        public static readonly ProcessAction Empty = new ProcessAction();

        public string? ProjectPath { get; }
        public string? DocumentFullPath { get; private set; }
        public List<ISchDataObject> Updated { get; } = new List<ISchDataObject>();
        public List<ISchDataObject> Deleted { get; } = new List<ISchDataObject>();

        public List<ISchDataObject> Added { get; } = new List<ISchDataObject>();

        private readonly HashSet<ISchDataObject> addedUpdatedObjects = new HashSet<ISchDataObject>();

        public ProcessAction(string? projectPath = null, string? documentFullPath = null)
        {
            ProjectPath = projectPath;
            DocumentFullPath = documentFullPath;
        }

        /// <summary>
        /// Preloads every object of the container into Added and the guard set. ProjectPath stays
        /// null here, so IsEmpty still returns true.
        /// </summary>
        public ProcessAction(ISchDataContainer dataSheet)
        {
            Added.Capacity = dataSheet.Count();
            for (int i = 0, count = dataSheet.Count(); i < count; i++)
            {
                ISchDataObject schDataObject = dataSheet.GetAt(i);
                addedUpdatedObjects.Add(schDataObject);
                Added.Add(schDataObject);
            }
        }

        public bool IsEmpty() => ProjectPath == null;
        public bool HasChanges() => Updated.Count > 0 || Added.Count > 0 || Deleted.Count > 0;

        /// <summary>
        /// Leaves this instance unchanged. It returns a fresh action when the context differs and
        /// null when the context matches; for example, two null paths match each other.
        /// </summary>
        public ProcessAction? SetContext(string? projectPath, string? documentFullPath)
        {
            if (!CheckContext(projectPath, documentFullPath))
                return CreateProcessAction(projectPath, documentFullPath);
            return null;
        }

        protected virtual ProcessAction CreateProcessAction(string? projectPath, string? documentFullPath)
        {
            return new ProcessAction(projectPath, documentFullPath);
        }

        public bool CheckContext(string? projectPath, string? documentFullPath)
        {
            return string.Equals(ProjectPath, projectPath, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(DocumentFullPath, documentFullPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Follows a document rename only when this action belongs to the old path, compared
        /// case-insensitively.
        /// </summary>
        public void UpdateContext(string? oldDocumentFullPath, string? newDocumentFullPath)
        {
            if (string.Equals(DocumentFullPath, oldDocumentFullPath, StringComparison.OrdinalIgnoreCase))
                DocumentFullPath = newDocumentFullPath;
        }

        public virtual bool AddObject(ISchDataObject schDataObject)
        {
            if (addedUpdatedObjects.Add(schDataObject))
            {
                Added.Add(schDataObject);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calling AddObject(x) and then UpdateObject(x) leaves x only in Added, because the guard
        /// set already holds x.
        /// </summary>
        public void UpdateObject(ISchDataObject schDataObject)
        {
            if (addedUpdatedObjects.Add(schDataObject))
            {
                Updated.Add(schDataObject);
            }
        }

        public void DeleteObject(ISchDataObject schDataObject) => Deleted.Add(schDataObject);
        public void DeleteObjects(IEnumerable<ISchDataObject> schDataObjects) => Deleted.AddRange(schDataObjects);

        /// <summary>
        /// If the object was tracked, it is dropped from the guard set and then removed from
        /// Updated.
        /// </summary>
        public void ExcludeObjectFromUpdate(ISchDataObject schDataObject)
        {
            if (addedUpdatedObjects.Remove(schDataObject))
                Updated.Remove(schDataObject);
        }
    }
}
