/*
 * Keeps a harness project's documents keyed by case-insensitive file path, with a version counter
 * that goes up on each successful add, remove or rename. Documents is never edited in place: each
 * change assigns the new collection returned by Add, Remove or Rename. The public add, update and
 * remove methods log and then go through AddDocumentInternal and RemoveDocumentInternal. Those
 * methods also register or unregister the document with the file version manager and call
 * ProjectDataChanged. ProjectDataChanged bumps Version and clears the caches of both collectors.
 * The copy constructor copies every document but shares the tracker, resolver and file version
 * manager with the source.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.Collectors;
using Melnotro.Har.Core.Performance;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using JetBrains.Annotations;
using NLog;

namespace Melnotro.Har.Core.Design
{
    public class HarnessProject : CoreObject, IHarnessProject
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        [CanBeNull]
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// The initializer runs in both constructors, so a copied project starts again at 1 instead
        /// of taking the source's count. The value appears as the "V" prefix in every debug log
        /// line.
        /// </summary>
        public int Version { get; private set; } = 1;
        public HarnessProjectContentTracker ProjectContentTracker { get; }

        public ProjectSpecialStringResolver SpecialStringResolver { get; }

        /// <summary>
        /// Older collection instances keep their own dictionary, so code still holding a previous
        /// value sees the earlier set of paths.
        /// </summary>
        public HarnessDocumentsCollection Documents { get; private set; }
        public PartialWiresProjectScopeCollector PartialWiresCollector { get; }
        public MultipartComponentProjectScopeCollector MultipartComponentCollector { get; }

        public IFileVersionInfoManager FileVersionInfoManager { get; }

        protected override string DebuggerDisplay =>
            $"HarnessProject \"{PathHelper.GetFileName(ProjectFilePath)}\" ({Id})";

        public HarnessProject([CanBeNull] string projectFilePath)
            : base(Layer2Id.Create())
        {
            ProjectFilePath = projectFilePath;
            ProjectContentTracker = new HarnessProjectContentTracker(this);
            SpecialStringResolver = new ProjectSpecialStringResolver(projectFilePath);
            Documents = new HarnessDocumentsCollection();
            PartialWiresCollector = new PartialWiresProjectScopeCollector(this);
            MultipartComponentCollector = new MultipartComponentProjectScopeCollector(this);

            // The manager gets lambdas, not values, so it reads ProjectFilePath at call time and
            // sees later changes to that settable property; the settings are resolved from IoC on
            // each call.
            FileVersionInfoManager = new FileVersionInfoManager(
                () => ProjectFilePath,
                () =>
                {
                    var settings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
                    // Returns whether backward and forward format reporting are enabled, each the
                    // negation of its "disable" setting; for example, backward not disabled and
                    // forward disabled gives (true, false).
                    return (!settings.GetDisableFileFormatReportBackward(), !settings.GetDisableFileFormatReportForward());
                },
                "Harness document");
        }

        /// <summary>
        /// Copy constructor to duplicate a harness project.
        /// </summary>
        /// <remarks><para>
        /// Only creates copies of all harness documents.
        /// </para><para>
        /// Resolving document file paths is being optimized
        /// and uncanceled job can still have
        /// access to the old project with original document
        /// file paths.
        /// </para></remarks>
        public HarnessProject([NotNull] HarnessProject project)
            : base(project)
        {
            // These four are shared references, not copies, so both projects use the same tracker,
            // resolver and file version manager.
            ProjectFilePath = project.ProjectFilePath;
            ProjectContentTracker = project.ProjectContentTracker;
            SpecialStringResolver = project.SpecialStringResolver;
            FileVersionInfoManager = project.FileVersionInfoManager;
            var documents = new List<HarnessDocument>();

            foreach (HarnessDocument documentSource in project.Documents.Values)
            {
                // Passes false only for documents whose state is Orphaned; every other document is
                // copied with true.
                HarnessDocument documentCopy = documentSource.CreateDocumentCopy(documentSource.State != HarnessDocumentState.Orphaned);
                // Reparents each copy so it points at the new project rather than the source.
                documentCopy.OwnerObject = this;
                documents.Add(documentCopy);
            }

            // The collection constructor uses ToDictionary, so two copies with paths equal
            // ignoring case would throw here.
            Documents = new HarnessDocumentsCollection(documents);
            // New collectors bound to the copy, so their caches are not shared with the source
            // project.
            PartialWiresCollector = new PartialWiresProjectScopeCollector(this);
            MultipartComponentCollector = new MultipartComponentProjectScopeCollector(this);
        }

        /// <summary>
        /// Get a document by file path. Returns null if document cannot be found.
        /// </summary>
        public HarnessDocument GetDocumentByFilePath(string documentFilePath)
        {
            // Lookup ignores case, so "A.doc" and "a.doc" find the same entry; a missing path
            // gives null.
            return Documents.Get(documentFilePath);
        }

        /// <summary>
        /// Each document is handled alone, so when the sequence repeats a path, the first one wins
        /// and later ones are skipped.
        /// </summary>
        public void AddDocumentIfNotExists(IEnumerable<HarnessDocument> documents)
        {
            foreach (HarnessDocument document in documents)
            {
                AddDocumentIfNotExists(document);
            }
        }

        public bool AddDocumentIfNotExists(HarnessDocument document)
        {
            if (document is null)
            {
                return false;
            }

            // The log runs before the existence check, so an "Adding" line is written even when
            // the path already exists and nothing is added.
            Logger.Debug(
                "(V{3}) Adding Harness Document -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                document.Id,
                document.FilePath,
                Id,
                Version);
            // Required because the collection's Add uses Dictionary.Add, which throws on an
            // existing key.
            if (Documents.Contains(document.FilePath))
            {
                return false;
            }

            return AddDocumentInternal(document);
        }

        /// <summary>
        /// Replaces whatever is stored at the same path. When nothing is stored, the remove step
        /// gets null and returns false, and the add still runs, so this also acts as an add. A real
        /// replacement bumps Version twice, for example from 5 to 7.
        /// </summary>
        public void UpdateDocument(HarnessDocument document)
        {
            if (document is null)
            {
                return;
            }

            Logger.Debug("(V{3}) Updating Harness Document -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                document.Id,
                document.FilePath,
                Id,
                Version);
            HarnessDocument documentInCurrentVersion = Documents.Get(document.FilePath);

            // Removes the stored instance, so the file version manager is told about the old
            // document, not the incoming one.
            RemoveDocumentInternal(documentInCurrentVersion);
            AddDocumentInternal(document);
        }

        public bool RemoveDocument(HarnessDocument document)
        {
            if (document is null)
            {
                return false;
            }

            Logger.Debug(
                "(V{3}) Removing Harness Document -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                document.Id,
                document.FilePath,
                Id,
                Version);
            // Removal matches by file path, not by instance, so any stored document with the same
            // path, ignoring case, is removed.
            return RemoveDocumentInternal(document);
        }

        public void RenameDocument(string documentOldFilePath, string documentNewFilePath)
        {
            // An unknown old path is a silent no-op. If the new path already exists, the
            // collection's Rename throws before Documents is reassigned, so the stored collection
            // stays as it was.
            if (Documents.Contains(documentOldFilePath))
            {
                Documents = Documents.Rename(documentOldFilePath, documentNewFilePath);
                ProjectDataChanged();
            }
        }

        private bool AddDocumentInternal(HarnessDocument document)
        {
            if (document is null)
            {
                return false;
            }

            // The owner is set before insertion so the stored document already points at this
            // project.
            document.OwnerObject = this;

            // Throws if the path is already present; callers check with Contains or remove first.
            Documents = Documents.Add(document);
            FileVersionInfoManager.AddDocument(document);

            ProjectDataChanged();
            Logger.Debug(
                "(V{3}) Added Harness Document -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                document.Id,
                document.FilePath,
                Id,
                Version);
            return true;
        }

        private bool RemoveDocumentInternal(HarnessDocument document)
        {
            if (document is null)
            {
                return false;
            }

            // Remove returns the same instance and false for an absent path; then no version bump,
            // manager call or log follows.
            Documents = Documents.Remove(document.FilePath, out var successful);
            if (successful)
            {
                FileVersionInfoManager.RemoveDocument(document);
                ProjectDataChanged();
                Logger.Debug(
                    "(V{3}) Removed Harness Document -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                    document.Id,
                    document.FilePath,
                    Id,
                    Version);
            }

            return successful;
        }

        /// <summary>
        /// Manually increments the data version of the project.
        /// </summary>
        public void ProjectDataChanged()
        {
            Version++;
            // Clearing both caches makes the next query, such as GetCompoundWire, rebuild from the
            // current document set.
            PartialWiresCollector.InvalidateCachedCompoundWires();
            MultipartComponentCollector.InvalidateCachedMultipartComponents();
        }

        #region Implementation for IHarnessProject

        public IEnumerable<IHarnessDocument> GetDocuments()
        {
            return Documents.Values;
        }

        public IHarnessDocument GetDocumentByPath(string documentFilePath)
        {
            return Documents.Get(documentFilePath);
        }

        public CoreCanvasObject GetCoreCanvasObject(Layer2Id id)
        {
            // Linear search in dictionary order; the first document that returns a non-null object
            // wins, and null means no document has the id.
            foreach (HarnessDocument document in Documents.Values)
            {
                CoreCanvasObject coreCanvasObject = document.GetCoreCanvasObject(id);
                if (coreCanvasObject is not null)
                {
                    return coreCanvasObject;
                }
            }

            return null;
        }

        public CoreNonCanvasObject GetCoreNonCanvasObject(Layer2Id id)
        {
            foreach (HarnessDocument document in Documents.Values)
            {
                CoreNonCanvasObject coreCanvasObject = document.GetCoreNonCanvasObject(id);
                if (coreCanvasObject is not null)
                {
                    return coreCanvasObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the designator ignoring case and returns null when no compound wire has it.
        /// </summary>
        public object GetCompoundWire(string designator)
        {
            // We need to search on project level and not document level
            // because the wire might be stored in a layout drawing that
            // points to a wiring diagram
            return PartialWiresCollector
                .GetCompoundWires()
                .FirstOrDefault(w =>
                    w.Designator.Equals(designator, System.StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
