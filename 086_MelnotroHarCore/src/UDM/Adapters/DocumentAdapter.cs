/*
 * Adapts a harness design document to the workspace document-adapter interfaces by building
 * collections of adapter objects for its contents. DM_Compile fills the shared adapter lists once,
 * guarded by IsCompiled. It takes component, part, signal and net-line collectors from abstract
 * factory methods that derived types supply, and all three get one NetIndexCollector. The
 * component, part-annotate and harness-definition accessors then read those lists. Other members
 * forward work to the original workspace document, the IClient service or the unified data model,
 * each reached through a ComWrapperExt scoped by a using declaration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.IO.LayoutDrawing;
using Melnotro.Har.Core.IO.LayoutDrawing.Exceptions;
using Melnotro.Har.Core.IO.LayoutDrawing.Interfaces;
using Melnotro.Har.Core.IO.LayoutDrawing.Interfaces.Adapters;
using Melnotro.Har.Core.IO.LayoutDrawing.Interfaces.Exception;
using Melnotro.Har.Core.Interfaces.Designators;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.HarnessLibrary.InfoHelpers;
using Rt_Schematic;
using Rt_Unified;
using Melnotro.Har.WiringDiagram.Interfaces.Adapters;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Interfaces.Schematic.Nesting;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_SystemDesign.ECO;
using RT_UnifiedDocLib;
using RT_Workspace;
using Rt_UnifiedDataModel;
using SCHInterfaces;
using IDocument = RT_Workspace.IDocument;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public abstract class DocumentAdapter : DocumentAdapterBase, IHarnessDefinitionDocument
    {
        /// <summary>
        /// HResult that the exception filter in DM_DocumentLoaded requires before it swallows an
        /// ArgumentException.
        /// </summary>
        private const int ArgumentExceptionInvalidOleVariantTypeResult = unchecked((int)0x80070057);

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Filled lazily by CheckIfComponentListExists on first use and then reused.
        /// </summary>
        private List<PartAdapter> partAnnotateAdapters;

        public Melnotro.Har.Base.Design.HarnessDocument Document { get; }

        public IReadOnlyList<ComponentAdapter> ComponentAdapters { get; set; }

        /// <summary>
        /// The base receives both the adapter id and the document's own Id, so a null document
        /// throws here before Document is assigned.
        /// </summary>
        protected DocumentAdapter(
            Guid id,
            Melnotro.Har.Base.Design.HarnessDocument document,
            IProjectAdapter projectAdapter) : base(id, document.Id, projectAdapter)
        {
            Document = document;
        }

        /// <summary>
        /// Parameters are read from the document, their values are evaluated in place against the
        /// project, and only then is the same collector wrapped into adapters for this document.
        /// </summary>
        protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
        {
            var parametersCollector = HarnessParametersUtils.GetParametersFromDocument(Document, ProjectAdapter.Project);

            HarnessParametersUtils.EvaluateParameterValues(parametersCollector, Document, ProjectAdapter);

            return ParameterInfoAdaptersBuilder.Build(parametersCollector, this);
        }

        /// <summary>
        /// Yields null when DM_Project() is null, as well as when the project has no document at
        /// that path.
        /// </summary>
        protected IDocument GetOriginalDocument(string documentPath)
        {
            return DM_Project()?.DM_GetOriginalDocumentFromPath(documentPath);
        }

        /// <summary>
        /// Hook for derived types; DM_Compile stores whatever this returns in
        /// AdditionalPartAdapters, and by default that is an empty list.
        /// </summary>
        protected virtual IReadOnlyList<IPart> CollectAdditionalPartAdapters()
        {
            return Array.Empty<IPart>();
        }

        #region CollectDocumentAdapters IDocumentAdapter

        public override string DM_FullPath()
        {
            return Document.FilePath;
        }

        public override bool DM_Compile()
        {
            // Makes repeated calls cheap: the adapter collections are built only once per adapter
            // instance.
            if (IsCompiled)
            {
                return true;
            }

            // One index instance is handed to the component, signal and net-line collectors so
            // they all record nets in the same place.
            var netIndexCollector = new NetIndexCollector();

                SpliceAdapters = new SpliceAdaptersCollector(this).Collect();
                InlineSpliceAdapters = new InlineSpliceAdaptersCollector(this).Collect();
                NoConnectsAdapters = new NoConnectAdaptersCollector(this).Collect();
                CableAdapters = new CableAdaptersCollector(this).Collect();
                ConnectionPointAdapters = new ConnectionPointAdaptersCollector(this).Collect();
                LayoutLabelAdapters = new LayoutLabelAdaptersCollector(this).Collect();
                LayoutCoveringAdapters = new LayoutCoveringAdaptersCollector(this).Collect();
                ShieldAdapters = new ShieldAdaptersCollector(this).Collect();
                TwistAdapters = new TwistAdaptersCollector(this).Collect();
                TextFrameAdapters = new TextFrameAdaptersCollector(this).Collect();
                NoteAdapters = new NoteAdaptersCollector(this).Collect();
               // A single component collector supplies both the part adapters and the component
               // adapters.
               var componentCollector =  CreateComponentAdaptersCollector(netIndexCollector);
               PartAdapters= componentCollector.GetPartAdapters();
               ComponentAdapters = componentCollector.GetComponentAdapters();

               SignalsAdapters = CreateSignalsAdaptersCollector(netIndexCollector).Collect();

               NetWireAdapters = CreateNetLineAdaptersCollector(netIndexCollector).Collect();

               AdditionalPartAdapters = CollectAdditionalPartAdapters();

               HarnessDefinitionAdapters = new HarnessDefinitionAdaptersCollector(this).Collect();

            // Set only after every collection is assigned, so an exception from any collector
            // leaves IsCompiled false and the next call rebuilds from the start.
            IsCompiled = true;

            return true;
        }

        public override string DM_DocumentID()
        {
            return Document.GetUniqueId();
        }
   
        public override bool DM_OpenAndFocusDocument()
        {
            // The client is resolved optionally; without one the document cannot be shown and the
            // method reports false.
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null) return false;

            var documentPath = DM_FullPath(); 
            var generalDoc = client.GetDocumentByPath(documentPath);
            // When no open document matches the path, one is opened using the document kind
            // derived from that path.
            if (generalDoc == null)
            {
                var docKind = client.GetDocumentKindFromDocumentPath(documentPath);
                generalDoc = client.OpenNewDocument(docKind, documentPath, string.Empty, true);
            }

            if (generalDoc != null)
            {
                client.ShowDocument(generalDoc);
                return true;
            }

            return false;
        }

        #endregion CollectDocumentAdapters IDocumentAdapter

        public override IComponent DM_Components(int index)
        {
            // Before compilation there are no component adapters, so null is returned instead of
            // indexing.
            if (!IsCompiled)
            {
                return null;
            }

            return ComponentAdapters[index];
        }

        public override int DM_ComponentCount()
        {
            // Reports zero before compilation, matching the null returned by DM_Components.
            return IsCompiled ? ComponentAdapters.Count : 0;
        }
        
        /// <inheritdoc cref="DocumentAdapterBase.DM_SchHandle"/>
        public override string DM_SchHandle()
        {
            return GetSourceObject()?.GetUniqueId();
        }

        /// <inheritdoc cref="DocumentAdapterBase.GetSourceObject"/>
        public override ISchDataObject GetSourceObject()
        {
            return Document.DataObject;
        }

        public override RT_Annotation.IDocumentAnnotationOptions DM_AnnotationOptions()
        {
            // Without an original workspace document a fresh DocumentAnnotationOptionsAdapter is
            // returned; if the wrapper holds no value, the result is null instead.
            var originalDocument = GetOriginalDocument(DM_FullPath());
            if (originalDocument == null)
            {
                return new DocumentAnnotationOptionsAdapter();
            }

            using var originalDocumentWrapper = new ComWrapperExt<IDocument>(originalDocument, DM_Project(), false);
            return originalDocumentWrapper.Value?.DM_AnnotationOptions();
        }

        public override int DM_PartAnnotateCount() 
        {
            if (!IsCompiled)
            {
                return 0;
            }

            // Builds the annotate list from PartAdapters on the first call after compilation.
            CheckIfComponentListExists();
            return partAnnotateAdapters.Count;
        }

        public override IPart DM_PartsAnnotate(int index) 
        {
            // Also builds the list when needed, so this accessor works even if the count was never
            // requested.
            CheckIfComponentListExists();
            return partAnnotateAdapters[index];
        }

        public override int DM_SheetSizeX()
        {
            return Document.SizeX;
        }

        public override int DM_SheetSizey()
        {
            return Document.SizeY;
        }

         /// <summary>
         /// All three arguments are ignored; the analysis is delegated by path to the resolved
         /// watcher and the result is always true.
         /// </summary>
         public override bool DM_SpatialAnalysis(bool argForce, bool argAllowAbort, bool argAbortOnMouseMove)
         {
             var watcher = IoCProvider.Resolve<IHarnessChangesWatcher>();
             watcher.PerformSpatialAnalysis(DM_FullPath());
             return true;
         }

         public override void DM_UpdateDateModified()
        {
            // The wrapper is created even when no original document exists; the null check on its
            // value covers that case.
            using var originalDocumentWrapper = new ComWrapperExt<IDocument>(GetOriginalDocument(DM_FullPath()), DM_Project(), false);
            var document = originalDocumentWrapper.Value;
            if (document == null)
            {
                return;
            }

            document.DM_UpdateDateModified();
        }

        /// <summary>
        /// forceCompile is not used; the call only smart-loads the original document.
        /// </summary>
        public override bool DM_ScrapCompile(bool forceCompile)
        {
            return ScrapCompile();
        }

        public override void DM_GraphicallyInvalidateReferenceItems()
        {
            // Only an owner that is an ISch_Harness document is asked to invalidate its reference
            // items; any other owner is skipped.
            var designOwner = Document.DataObject.GetOwner() as ISchHarnessDocument;
            designOwner?.GraphicallyInvalidateReferenceItems();
        }

        public override void DM_DocumentLoaded()
        {
            using var modelWrapper = new ComWrapperExt<IUnifiedDataModel>(ProjectAdapter.GetDataModel(), DM_Project(), false);
            // Nothing is done when the data model is unavailable or is already loading this path,
            // which prevents a second load of the same file.
            if (modelWrapper.Value == null || modelWrapper.Value.InDocumentLoading(DM_FullPath()))
            {
                return;
            }

            // An empty document ID counts as not loaded, so the load below runs.
            var isDocumentLoaded = !string.IsNullOrEmpty(DM_DocumentID());
            if (isDocumentLoaded)
            {
                isDocumentLoaded = false;

                try
                {
                    // The document counts as loaded only when the model resolves the ID to an
                    // ISch_Document whose name equals this path ignoring case; for example a model
                    // name "C:\H\A.HarDoc" matches a path "c:\h\a.hardoc".
                    if (modelWrapper.Value.SupportsDocumentInterface(DM_DocumentID(), out var tmpDocument) && tmpDocument is ISch_Document doc)
                    {
                        isDocumentLoaded = doc.GetState_DocumentName().EqualsIgnoreCase(DM_FullPath());
                    }
                }
                catch (Exception ex) when (ex is InvalidOleVariantTypeException or ArgumentException
                                               { HResult: ArgumentExceptionInvalidOleVariantTypeResult })
                {
                    // The filter admits every InvalidOleVariantTypeException but only those
                    // ArgumentExceptions whose HResult matches the constant, so other failures
                    // still propagate.
                    Logger.Warn(ex, "DocumentAdapter.DM_DocumentLoaded");
                    // Some callers of IUnifiedDataModel.SupportsDocument pass a VARIANT whose type does not
                    // match the actual object type, so the interop layer throws here.
                }
            }

            // Reached whenever the ID, type or name check failed, including after a filtered
            // exception, and it triggers a load by path.
            if (!isDocumentLoaded)
            {
                modelWrapper.Value.LoadDocumentByPath(DM_FullPath());
            }
        }

        /// <summary>
        /// Excludes inferred objects, so annotation sees only parts that are real design objects.
        /// </summary>
        private void CheckIfComponentListExists()
        {
            // Building part annotate adapters on the fly
            partAnnotateAdapters ??= PartAdapters.Where(component => !component.DM_IsInferredObject()).ToList();
        }

        /// <summary>
        /// Returns true whether or not an original document was found to smart-load.
        /// </summary>
        private bool ScrapCompile()
        {
            var filePath = DM_FullPath();

            using (var originalDocumentWrapper = new ComWrapperExt<IDocument>(GetOriginalDocument(filePath), DM_Project(), false))
            {
                var document = originalDocumentWrapper.Value;
                document?.DM_SmartLoad();
            }

            return true;
        }

        protected abstract ComponentAdaptersCollector CreateComponentAdaptersCollector(NetIndexCollector netIndexCollector);

        protected abstract NetLineAdaptersCollector CreateNetLineAdaptersCollector(NetIndexCollector netIndexCollector);
        
        protected abstract SignalAdaptersCollector CreateSignalsAdaptersCollector(NetIndexCollector netIndexCollector);

        /// <summary>
        /// Reads the list that DM_Compile assigns; unlike the component accessors there is no
        /// IsCompiled check.
        /// </summary>
        public int DM_HarnessDefinitionCount()
        {
            return HarnessDefinitionAdapters.Count;
        }

        public IDM_SystemDesignHarnessDefinition DM_HarnessDefinitions(int argIndex)
        {
            return HarnessDefinitionAdapters[argIndex];
        }
    }
}
