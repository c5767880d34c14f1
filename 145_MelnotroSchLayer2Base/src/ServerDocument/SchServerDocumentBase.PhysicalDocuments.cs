/*
 * Gives the schematic document class its physical-document, save-permission, supplier-link editing
 * and attribute-exploring helpers. The physical-document members report none and accept calls
 * without effect, and both save checks defer to the underlying document's editable state. Supplier
 * links are edited on a replica. Only a confirmed edit is copied back, inside a view batch
 * bracketed by begin and end modify messages, and the document is then marked modified. The
 * attribute helper merges one attribute across a selection into a single shown value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.ServerDocument;
using Melnotro.Sch.Base.Utils;
using NLog;
using RT_ClientServerInterface;
using RT_GeometryMaker;
using RT_LogicalDocument;
using RT_SafeInterfaceList;
using RT_Workspace;
using Rt_Comments.Interfaces;
using Rt_EDMS;
using Rt_Schematic;
using SCHInterfaces;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    /// <summary>
    /// Base class for all schematic documents (SchDocument, SchLib)
    /// </summary>
    public abstract partial class SchServerDocumentBase : HighlightedDocument,
        ISCHDocumentCommands,
        ISCH_DocumentInterface,
        ICommentedDocument2,
        IReleaseResources,
        IGeometryExporter,
        IUndoRedoSupport,
        IPreviewableDocument,
        IECO,
        ISchObjectHighlighter,
        ILogicalDocument,
        IServerDocumentSaveStatusSupport
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static readonly string CSizeList = "Smallest,Small,Medium,Large";
        private static readonly string CLineStyleList = "Solid,Dashed,Dotted";

        /// <summary>
        /// Message codes sent to the robot manager before and after supplier links are written
        /// back.
        /// </summary>
        private const ushort BeginModifyMessage = 2;
        private const ushort EndModifyMessage = 3;

        /// <summary>
        /// Lookups ignore case, so "zoom" matches "Zoom".
        /// </summary>
        private static readonly HashSet<string> NonModifyingCommands = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SelectionFilter",
            "Zoom",
            "CreateCommentThread",
        };

        public void BrowseNetListOnDocument(ISafeInterfaceList list)
        {
            // Does nothing when the mini viewer manager or its value is null.
            MiniViewerManager?.Value?.BrowseToNetsInList(list);
        }

        #region ISource3

        /// <inheritdoc />
        public int GetPhysicalDocumentCount()
        {
            // No physical documents are reported, so callers see a count of zero.
            return 0;
        }

        /// <inheritdoc />
        public string GetPhysicalDocuments(int index)
        {
            return string.Empty;
        }

        /// <inheritdoc />
        public void ClearPhysicalDocuments()
        {
        }

        /// <inheritdoc />
        public void AddPhysicalDocument(string documentName)
        {
        }

        /// <inheritdoc />
        public void RemovePhysicalDocument(string documentName)
        {
        }

        /// <inheritdoc />
        public void SetActivePhysicalDocument(string documentName)
        {
        }

        /// <inheritdoc />
        public string GetActivePhysicalDocument()
        {
            return string.Empty;
        }

        /// <inheritdoc />
        public void SetNextPhysicalDocumentAsActive()
        {
        }

        /// <inheritdoc />
        public void SetPreviousPhysicalDocumentAsActive()
        {
        }

        /// <inheritdoc />
        public void SetLogicalDocumentAsActive()
        {
        }

        #endregion ISource3

        #region IECO

        /// <inheritdoc />
        public bool CanSaveDocument()
        {
            return SchDocument.GetState_IsEditable();
        }

        /// <inheritdoc />
        public bool CanSaveDocumentCopy()
        {
            return CanSaveDocument();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Lets the user edit the supplier links of a copy of the object and applies them to the object when confirmed.
        /// </summary>
        protected bool EditComponentSupplierLinks(ISupplierLinksOwner schObject)
        {
            // The part search service is optional; without it, or when the object is not a basic
            // container, the edit is refused with false.
            var partSearchManager = IoCProvider.ResolveOptional<RT_PartSearch.IPartSearchManager>();

            if (schObject is not IBasicContainer original
                    || partSearchManager is null)
            {
                return false;
            }

            // The user edits a replica, so cancelling leaves the original untouched.
            var copy = original.I_Replicate_SetOriginal();

            if (partSearchManager.EditSupplierLinksGeneric(copy as ISupplierLinksOwner))
            {
                var notifier = SchDocument.GetState_ViewNotifier();
                try
                {
                    // The view batch wraps the change so the nested finally blocks still send the
                    // end message and close the batch if restoring throws.
                    notifier.Notify_BatchUpdateBegin();
                    try
                    {
                        RobotManager.SendMessage(schObject, Consts.c_BroadCast, BeginModifyMessage, Consts.c_NoEventData);
                        original.I_RestoreFromCopy(copy);
                        SetModified(true);
                    }
                    finally
                    {
                        // Sent even when the begin message or the restore fails, keeping begin and
                        // end messages paired.
                        RobotManager.SendMessage(schObject, Consts.c_BroadCast, EndModifyMessage, Consts.c_NoEventData);
                    }
                }
                finally
                {
                    notifier.Notify_BatchUpdateEnd();
                }
                return true;
            }

            return false;
        }

        #endregion

        #region Obstacle map

        /// <summary>
        /// IsSet tells a recorded location apart from the default 0,0 that a fresh struct holds.
        /// </summary>
        private struct LocationMark
        {
            public int X { get; set; }

            public int Y { get; set; }

            public bool IsSet { get; set; }
        }

        #endregion

        #region ObjectAttribute exploring helper functions

        [StructLayout(LayoutKind.Auto)]
        private struct NI_ObjectAttributeStruct
        {
            public int selectedObjectsCount;
        }

        /// <summary>
        /// Folds one attribute across a selection: the first object sets the value and any later
        /// differing value clears it to empty, so values Red, Red, Blue yield empty. Returns false,
        /// leaving the value unchanged, when the attribute cannot be edited for this object.
        /// </summary>
        private static bool GetObjectAttributeToExplore(IGraphicalObject obj, Rt_Schematic.TObjectAttribute attrId,
            Func<int, string> attributeToString, bool isFirst, ref string attributeValue, ref NI_ObjectAttributeStruct argData)
        {
            // The third argument is true only when more than one object is selected.
            if (!Melnotro.Sch.DataModel.Utils.ExploreObjects.ExploreObjectsImplementation.CanEditAttribute(obj, attrId,
                    argData.selectedObjectsCount > 1))
            {
                return false;
            }

            var attributeEntry = Melnotro.Sch.DataModel.Utils.ExploreObjects.ExploreObjects.Instance.GetOrdinalAttribute(obj, attrId);

            var temp = attributeToString(attributeEntry);

            if (isFirst)
            {
                attributeValue = temp;
            }
            else if (temp != attributeValue)
            {
                attributeValue = string.Empty;
            }

            return true;
        }

        #endregion

        private void DoWorkAddLibraryGetItemLinksResult(object argResult)
        {
            // Results of any other type are ignored.
            if (argResult is IEDM_AsyncResult result)
            {
                HandleGetItemLinksResult(result);
            }
        }
    }
}
