/*
 * Models a multi-board assembly document. It loads its data through the MultiBoardAssembly
 * server's data model. Compile runs a ReaderMBA pass before the base compile. Elaborate turns each
 * part into its own full component. A string-keyed dictionary of component lists serves lookups
 * through GetComponents, and Reset frees and clears it. The duplicate unique-ID check does nothing
 * here.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using DXP.Services;
using RT_Workspace;
using System;
using System.Collections.Generic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentSystemDesign_MBA : DocumentSystemDesign_Base
    {
        /// <summary>
        /// Only the path constructor creates this dictionary, so on instances built from a source
        /// document it stays null unless set elsewhere.
        /// </summary>
        protected Dictionary<string, ConnectiveList> fComponents;

        public Dictionary<string, ConnectiveList> PCBComponents
        {
            get { return fComponents; }
        }

        public DocumentSystemDesign_MBA(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            fComponents = new Dictionary<string, ConnectiveList>();
        }
        public DocumentSystemDesign_MBA(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        override protected IAdapter DoCreateAdapter() {
            return new DocumentSystemDesign_MBAAdapter(this);
        }

        override protected DocumentSystemDesign_Base CreateInstance(Connective aOwnerProject, string aFullPath)
        {
            return new DocumentSystemDesign_MBA(aOwnerProject, aFullPath);
        }

        override protected TWorkspaceObjectId GetDocumentObjectId()
        {
            return TWorkspaceObjectId.eIdDocumentSystemDesign;
        }

        override protected SystemDesignDocumentEntity CreateEntityInstance(object aDocumentIntf)
        {
            return new SystemDesignEntity_MBA(aDocumentIntf);
        }

        /// <summary>
        /// Returns the document's unique id only for an IMBA_ServerDocument; any other object, or
        /// null, gives an empty string.
        /// </summary>
        override protected string GetDocumentId(object aDocumentIntf)
        {
            RT_MBA.IMBA_ServerDocument lMBADocument = aDocumentIntf as RT_MBA.IMBA_ServerDocument;
            return (lMBADocument != null ? lMBADocument.GetState_UniqueID() : String.Empty);
        }

        override protected bool LoadDocumentData()
        {
            // Starts the MultiBoardAssembly server on demand and returns false if the global
            // server is still null afterwards.
            if (MBA.GlobalVars.MBAServer == null)
            {
                DXP.GlobalVars.Client.StartServer("MultiBoardAssembly");
                if (MBA.GlobalVars.MBAServer == null)
                        return false;
            }

            if (DataModel == null)
                return false;

            bool lResult = false;

            // The finally block pairs every BeginRead with EndRead, even if loading throws.
            DataModel.BeginRead();
            try
            {
                object lMBAIntf;
                RT_MBA.IMBA_ServerDocument lMBADocument;
                // An already loaded document is reused only if DocumentID is set, resolves to an
                // IMBA_ServerDocument, and its file name matches FullPath by SameText. Otherwise
                // the document is loaded by path.
                if (!String.IsNullOrEmpty(DocumentID)
                    && DataModel.SupportsDocumentInterface(DocumentID, out lMBAIntf)
                    && (lMBADocument = lMBAIntf as RT_MBA.IMBA_ServerDocument) != null
                    && StringUtils.SameText(lMBADocument.GetFileName(), FullPath)
                    )
                {
                    // already loaded
                }
                else
                    lMBADocument = (RT_MBA.IMBA_ServerDocument)DataModel.LoadDocumentByPath(FullPath);

                lResult = lMBADocument != null;
                if (lResult)
                {
                    // Records the loaded document's id before building the entity from it.
                    TrySetDocumentID(GetDocumentId(lMBADocument));
                    CreateSDEntity(lMBADocument);
                }
            }
            finally
            {
                DataModel.EndRead();
            }


            return lResult;
        }

        public override void CheckDuplicateUniqueIDs()
        {
            //do not perform this check for MBA project
        }

        /// <summary>
        /// The reader pass runs before the system objects list is refreshed and before the base
        /// compile.
        /// </summary>
        override public void Compile()
        {
            ReaderMBA lReaderMBA = new ReaderMBA(this);
            try
            {
                lReaderMBA.Run();
            }
            finally
            {
                lReaderMBA = null;
            }

            UpdateSystemObjectsList();
            base.Compile();
        }

        override public void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_Smart)
        {
            // Both lists are rebuilt from scratch on every call, and aCompileMode is ignored.
            Components.DeleteAll();
            UniqueComponents.DeleteAll();

            // Count is read once into e; with three parts, one of them null, both lists end up
            // with two components.
            for (int i=0,e= Parts.Count; i<e; i++)
            {
                Part lPart = (Part)Parts[i];
                if (lPart != null)
                {
                    // Each part becomes its own component with that part as its only sub-part.
                    FullComponent lFullComponent = new FullComponent(this);
                    lFullComponent.CopyFromPart(lPart);
                    lFullComponent.SubParts.Add(lPart);
                    lFullComponent.MergeParametersFromSubParts();
                    lFullComponent.MergeImplementationsFromSubParts();
         
                    Components.Add(lFullComponent);
                    UniqueComponents.Add(lFullComponent);
                }
            }
        }


        override public void Reset()
        {
            base.Reset();

            // Frees each list's entries before clearing the dictionary; the null check covers
            // instances whose dictionary was never created.
            if (fComponents != null)
            {
                foreach (ConnectiveList lLists in fComponents.Values)
                {
                    lLists.FreeAll();
                }
                fComponents.Clear();
            }
        }


        public ConnectiveList GetComponents(string aSuperAssID)
        {
            // Dictionary indexing throws KeyNotFoundException for an absent key and
            // ArgumentNullException for a null key; it never returns null.
            return fComponents[aSuperAssID];
        }
    }
}
