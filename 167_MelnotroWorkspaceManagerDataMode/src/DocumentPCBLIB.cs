/*
 * Represents a PCB library file in the workspace data model. LoadPCBDocument makes sure the PCB
 * server is running and finds the library through the data model under a read lock. It then stores
 * the board's unique ID as the document ID and builds the PCB entity from the board. Compile runs
 * ReaderPCBLIB and then the base compile, and Elaborate builds net-item lists and then component
 * objects. DocumentPropertiesChanged reports edits to the data model under a write lock, and
 * Export_ToTreeView adds a node followed by its parameters.
 */
using System;
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Rt_TreeListAdapter;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentPCBLIB : DocumentBasePCB
    {
        public DocumentPCBLIB(Connective aOwnerProject, string aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentPCBLIB;
        }

        public DocumentPCBLIB(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        #region BasePCB overrides

        /// <summary>
        /// Returns false when the PCB server cannot be started or there is no data model. Otherwise
        /// it returns true only if a library interface was found or loaded.
        /// </summary>
        protected override bool LoadPCBDocument()
        {
            if (PCB.GlobalVars.PCBServer == null)
            {
                // The server is started once; if the global server is still null after that,
                // loading gives up.
                DXP.GlobalVars.Client.StartServer("PCB");
                if (PCB.GlobalVars.PCBServer == null)
                    return false;
            }
            if (DataModel == null)
                return false;

            bool result = false;
            // The read lock is released in the finally block, so an exception during loading still
            // ends the read.
            DataModel.BeginRead();
            try
            {
                RT_PCB.IPCB_Library component = null;
                object intf = null;
                // A known document ID is tried first so an already-loaded library is reused. Only
                // when that gives no IPCB_Library is the file loaded by path.
                if (!string.IsNullOrEmpty(DocumentID) && DataModel.SupportsDocumentInterface(DocumentID, out intf))
                {
                    component = intf as RT_PCB.IPCB_Library;
                }
                if (component == null)
                {
                    // This is a direct cast, so an object that is not an IPCB_Library throws
                    // InvalidCastException here rather than leaving component null.
                    component = (RT_PCB.IPCB_Library)DataModel.LoadDocumentByPath(FullPath);
                }

                result = (component != null);
                if (result)
                {
                    // When the library has no board, the document ID is left untouched.
                    if (component.GetState_Board() != null)
                    {
                        this.TrySetDocumentID(component.GetState_Board().GetState_UniqueId());
                    }
                    CreatePCBEntity(component.GetState_Board());
                }
            }
            finally
            {
                DataModel.EndRead();
            }
            return result;
        }

        public override SourceDocument Replicate()
        {
            DocumentPCBLIB instance = new DocumentPCBLIB(Project, FullPath);
            // The path constructor sets neither the document ID nor fValidEvenWhenClosed, so both
            // are copied here.
            instance.TrySetDocumentID(DocumentID);
            instance.fValidEvenWhenClosed = fValidEvenWhenClosed;
            return instance;
        }

        #endregion BasePCB overrides

        #region SourceDocument Overrides

        public override void Compile()
        {
            ReaderPCBLIB reader = new ReaderPCBLIB(this);
            reader.Run();
            // ReaderPCBLIB runs before base.Compile, so the base step sees what the reader has
            // read.
            base.Compile();
        }


        /// <summary>
        /// aCompileMode is not used here. Net-item lists are always built before component objects.
        /// </summary>
        public override void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_Document)
        {
            BuildNetItemLists();
            BuildComponentObjects();
        }

        public override void DocumentPropertiesChanged(String fullPath)
        {
            if (DataModel != null)
            {
                // A write lock is needed because DocumentChanged updates the data model. EndWrite
                // in finally releases it even if the update throws.
                DataModel.BeginWrite();
                try
                {
                    object intf;
                    if (DataModel.FindDocumentInterfaceByPath(fullPath, out intf))
                    {
                        RT_PCB.IPCB_Library libComponent = intf as RT_PCB.IPCB_Library;
                        if (libComponent != null)
                        {
                            // The board's unique ID is passed along with the path; a path with no
                            // library interface causes no call.
                            DataModel.DocumentChanged(fullPath, libComponent.GetState_Board().GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    DataModel.EndWrite();
                }
            }
        }

        #endregion SourceDocument Overrides

        #region IHarnessMemberAdapter Members
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            ITreeNode newNode = BasicUtils.AddTreeNode(treeView, treeNode, GetState_TreeDescriptorString(), ImageIndex(), this);

            Export_ToTreeViewParameters(treeView, newNode);

            return newNode;
        }

        #endregion
    }


}
