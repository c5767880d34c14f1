/*
 * Models a system design diagram document. It loads its data through the SystemDesigner server's
 * data model and builds an entity from the loaded document. Compile runs a ReaderSystemDesign pass
 * before refreshing system objects and calling the base compile. Each instance owns an ERC
 * performer and a Conflicts list, and Reset empties that list. Elaborate only builds component
 * objects, and three net checks do nothing for diagram-based projects.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using System;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class DocumentSystemDesign_Diagram : DocumentSystemDesign_Base
    {
        /// <summary>
        /// Created in both constructors and exposed read-only as an IErcPerformer through
        /// ErcPerformer.
        /// </summary>
        private ErcPerformer fErcPerformer;

        /// <summary>
        /// Created in both constructors with this document as owner; Reset frees its entries but
        /// keeps the list itself.
        /// </summary>
        public ConnectiveList Conflicts { get; private set; }

        public IErcPerformer ErcPerformer { get { return fErcPerformer; }}

        /// <summary>
        /// Both constructors create the ERC performer and the Conflicts list; only this one turns off
        /// fRequireChecks.
        /// </summary>
        public DocumentSystemDesign_Diagram(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            fErcPerformer = new SystemDesignDocumentErcPerformer(this);
            this.Conflicts = new ConnectiveList(this);
            fRequireChecks = false;
        }

        public DocumentSystemDesign_Diagram(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
            fErcPerformer = new SystemDesignDocumentErcPerformer(this);
            this.Conflicts = new ConnectiveList(this);
        }

        override protected IAdapter DoCreateAdapter()
        {
            return new DocumentSystemDesign_DiagramAdapter(this);
        }

        /// <summary>
        /// Always goes through the path constructor, so every instance made here has fRequireChecks
        /// turned off.
        /// </summary>
        override protected DocumentSystemDesign_Base CreateInstance(Connective aOwnerProject, string aFullPath)
        {
            return new DocumentSystemDesign_Diagram(aOwnerProject, aFullPath);
        }

        override protected TWorkspaceObjectId GetDocumentObjectId()
        {
            return TWorkspaceObjectId.eIdDocumentSystemDesign;
        }

        override protected SystemDesignDocumentEntity CreateEntityInstance(object aDocumentIntf)
        {
            return new SystemDesignEntity_SD(aDocumentIntf);
        }

        /// <summary>
        /// Gives the document's unique id only when the object is an ISdDocument; any other object,
        /// or null, yields an empty string.
        /// </summary>
        override protected string GetDocumentId(object aDocumentIntf)
        {
            Rt_SystemDesign.Interfaces.ISdDocument lSdDocument = aDocumentIntf as Rt_SystemDesign.Interfaces.ISdDocument;
            return (lSdDocument != null ? lSdDocument.GetUniqueId() : String.Empty);
        }

        override protected bool LoadDocumentData()
        {
            // Starts the SystemDesigner server on demand; if the global server is still null
            // afterwards, loading returns false without touching the data model.
            if (SystemDesign.GlobalVars.SystemDesignServer == null)
            {
                DXP.GlobalVars.Client.StartServer("SystemDesigner");
                if (SystemDesign.GlobalVars.SystemDesignServer == null)
                    return false;
            }

            if (DataModel == null)
                return false;

            bool lResult = false;

            // All data model access below sits between BeginRead and EndRead, and the finally
            // block makes EndRead run even when loading throws.
            DataModel.BeginRead();
            try
            {
                object lSdIntf;
                Rt_SystemDesign.Interfaces.ISdDocument lSdDocument;
                // An already loaded document is reused only when DocumentID is set, the data model
                // has an interface for it, that interface is an ISdDocument, and its path matches
                // FullPath by SameText. Otherwise the document is loaded by path, and the explicit
                // cast throws if a non-null result is of another type.
                if (!String.IsNullOrEmpty(DocumentID)
                    && DataModel.SupportsDocumentInterface(DocumentID, out lSdIntf)
                    && (lSdDocument = lSdIntf as Rt_SystemDesign.Interfaces.ISdDocument) != null
                    && DXP.StringUtils.SameText(lSdDocument.GetDocumentPath(), FullPath)
                    )
                {
                    // already loaded
                }
                else
                    lSdDocument = (Rt_SystemDesign.Interfaces.ISdDocument)DataModel.LoadDocumentByPath(FullPath);

                lResult = lSdDocument != null;
                if (lResult)
                {
                    // On success the loaded document's id goes to TrySetDocumentID before the
                    // entity is built, so a later load can take the reuse branch.
                    TrySetDocumentID(GetDocumentId(lSdDocument));
                    CreateSDEntity(lSdDocument);
                }
            }
            finally
            {
                DataModel.EndRead();
            }


            return lResult;
        }

        /// <summary>
        /// Order matters: the reader runs first, then the system objects list is refreshed, and
        /// only then does the base compile run.
        /// </summary>
        override public void Compile()
        {
            ReaderSystemDesign lReaderSystemDesign = new ReaderSystemDesign(this);
            try
            {
                lReaderSystemDesign.Run();
            }
            finally
            {
                lReaderSystemDesign = null;
            }

            UpdateSystemObjectsList();
            base.Compile();
        }

        /// <summary>
        /// aCompileMode is ignored and the base Elaborate is not called.
        /// </summary>
        override public void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_Smart)
        {
            BuildComponentObjects();
        }

        override public void Reset()
        {
            base.Reset();

            Conflicts.FreeAll();
        }

        override public void RemoveRedundantNets()
        {
            //do not do it for Diagram-based projects
        }

        override public void CheckDuplicateNetNames()
        {
            //do not do it for Diagram-based projects
        }

        override public void CheckDifferentialPairs()
        {
            //do not do it for Diagram-based projects
        }


        /// <summary>
        /// Returns the first matching definition's SdId as text, or an empty string when nothing
        /// matches or the list is empty. A definition matches when its source full path equals the
        /// harness project's path, ignoring case. Every entry is cast to
        /// DMSystemDesignHarnessDefinition.
        /// </summary>
        public string FindDefinitionForHarness(IProject argHarnessProject)
        {
            for (int i = 0; i < this.HarnessDefinitions.Count; i++)
            {
                DMSystemDesignHarnessDefinition harnessDefinition = (DMSystemDesignHarnessDefinition)this.HarnessDefinitions[i];
                string s1 = argHarnessProject.DM_ProjectFullPath();
                string s2 = harnessDefinition.GetState_SourceFullPath();
                if (string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase))
                    return harnessDefinition.SdId.ToString();
            }
            return string.Empty;
        }
    }
}
