/*
 * Models one difference between two documents as an optional object on each side, optional parent
 * objects and the user's synchronize decision. The virtual SynchronizeAction turns that decision
 * into a concrete action. ECO_Action dispatches the action to DMObjectHelper, and which side holds
 * the null object decides the target document. The same action drives the tree list columns, the
 * tree view node, the pipe-delimited report line and the cross-probe or highlight behaviour.
 * Objects of the extra-object kind are cloned on construction, owned by the instance and destroyed
 * in Dispose. IsActionValid tests a decision by switching it in temporarily and restoring it
 * afterwards.
 */
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using System.Collections.Generic;
using Differences.Interfaces;
using rt_basic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.Differences
{
    /// <summary>
    /// Subclasses supply SynchronizeAction, CreateECO and the descriptor overrides. The base class
    /// supplies every interface method in terms of them.
    /// </summary>
    abstract class Difference : Disposable, IDifference, IDifference2, IExportableToTreeNode
    {
        /// <summary>
        /// Separates the fields of GetState_ReportString, so none of the joined descriptor strings
        /// should contain "|" if the line is to be split again.
        /// </summary>
        private const string Delimiter = "|";

        protected IDocument Document1 { get; }
        protected IDocument Document2 { get; }
        /// <summary>
        /// For the extra-object kind this refers to the private clone in extraObject1 rather than
        /// the caller's object. Either object may be null when the difference concerns something
        /// present on one side only.
        /// </summary>
        protected IDMObject ObjectInDocument1 { get; private set; }
        protected IDMObject ObjectInDocument2 { get; private set; }
        protected IDMObject ParentOfObject1 { get; }
        protected IDMObject ParentOfObject2 { get; }

        public IDocument OwnerDocument { get; }
        public TDifferenceKind DifferenceKind { get; }
        /// <summary>
        /// Starts as eUpdateNone. IsActionValid changes it briefly and restores it in a finally
        /// block.
        /// </summary>
        public TSynchronizeDecision SynchronizeDecision { get; set; }
        public List<IDMObject> RelatedObjects { get; }
        /// <summary>
        /// Stays null until Export_ToTreeListItem_Impl records the node that this difference was
        /// written into.
        /// </summary>
        public ITreeNode LinkNode { get; private set; }

        /// <summary>
        /// Non-null only when the constructor cloned an extra-kind object. Dispose destroys it and
        /// passes it by ref.
        /// </summary>
        private IDMObject extraObject1;
        private IDMObject extraObject2;

        /// <summary>
        /// The parent objects default to null. They are used only by the add-member and
        /// remove-member actions, as the containers a member is added to or removed from.
        /// </summary>
        public Difference(
            IDocument aOwnerDocument, 
            TDifferenceKind aDifferenceKind, 
            IDocument aDocument1, IDocument aDocument2, 
            IDMObject aObjectInDocument1, IDMObject aObjectInDocument2,
            IDMObject aParentOfObject1 = null, IDMObject aParentOfObject2 = null)
        {
            OwnerDocument = aOwnerDocument;
            DifferenceKind = aDifferenceKind;
            SynchronizeDecision = TSynchronizeDecision.eUpdateNone;
            RelatedObjects = new List<IDMObject>();
            LinkNode = null;
            Document1 = aDocument1;
            Document2 = aDocument2;
            // An extra-kind object is cloned instead of referenced, so the difference keeps its
            // own copy, whose lifetime ends in Dispose.
            if (aObjectInDocument1 != null && aObjectInDocument1.DM_ObjectKind() == TWorkspaceObjectId.eDMExtraObjectKind)
            {
                extraObject1 = DMObjectHelper.CloneObject(aObjectInDocument1);
                ObjectInDocument1 = extraObject1;
            }
            else ObjectInDocument1 = aObjectInDocument1;

            if (aObjectInDocument2 != null && aObjectInDocument2.DM_ObjectKind() == TWorkspaceObjectId.eDMExtraObjectKind)
            {
                extraObject2 = DMObjectHelper.CloneObject(aObjectInDocument2);
                ObjectInDocument2 = extraObject2;
            }
            else ObjectInDocument2 = aObjectInDocument2;

            ParentOfObject1 = aParentOfObject1;
            ParentOfObject2 = aParentOfObject2;
        }

        public abstract void CreateECO(IChangeManager aChangeManager);

        /// <summary>
        /// Clones are destroyed only on an explicit dispose, not from a finalizer path. Objects
        /// that were not cloned belong to the caller and are left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (extraObject1 != null) DMObjectHelper.DestroyObject(ref extraObject1);
                if (extraObject2 != null) DMObjectHelper.DestroyObject(ref extraObject2);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns this instance's hash code cast to IntPtr, not a memory address. The same kind of
        /// hash is used by DifferenceService.ShowDifference to look a difference up.
        /// </summary>
        public IntPtr ObjectAdress()
        {
            return (IntPtr)GetHashCode();
        }

        public TWorkspaceObjectId GetObjectKind()
        {
            return TWorkspaceObjectId.eIdDifference;
        }

        public TDifferenceKind GetDifferenceKind()
        {
            return DifferenceKind;
        }

        public String GetState_TreeDescriptorString()
        {
            // Indexes the description table by the enum's integer value, so the table order must
            // match TDifferenceKind. A value beyond the table throws IndexOutOfRangeException.
            return DifferenceManagerTypes.Consts.DifferenceKindDescriptions[(int)DifferenceKind];
        }

        // IDifference

        public TSynchronizeDecision GetSynchronizeDecision()
        {
            return SynchronizeDecision;
        }

        public void SetSynchronizeDecision(TSynchronizeDecision argValue)
        {
            SynchronizeDecision = argValue;
        }

        /// <summary>
        /// When both objects have a schematic entity, each document is highlighted using the other
        /// side's object. Otherwise each present object is cross-probed on its own, and a null side
        /// is skipped.
        /// </summary>
        public void DoCrossProbe()
        {
            if (ObjectInDocument1 != null && DMObjectHelper.HasSchEntity(ObjectInDocument1) &&
                ObjectInDocument2 != null && DMObjectHelper.HasSchEntity(ObjectInDocument2))
            {
                HighlightObjects(Document1, ObjectInDocument1, ObjectInDocument2);
                HighlightObjects(Document2, ObjectInDocument2, ObjectInDocument1);
            }
            else
            {
                DoCrossProbeObject1();
                DoCrossProbeObject2();
            }
        }

        public int GetImageIndex()
        {
            return GetImageIndex_Impl();
        }

        /// <summary>
        /// Looks up an image by object kind. Since GetObjectKind returns eIdDifference here, every
        /// difference gets the same image unless a subclass overrides this.
        /// </summary>
        public virtual int GetImageIndex_Impl()
        {
            return WMBasicTypes.ImageIndicesForObjects[(int)GetObjectKind()];
        }

        public IDMObject GetObject1()
        {
            return ObjectInDocument1;
        }

        public IDMObject GetObject2()
        {
            return ObjectInDocument2;
        }

        public IDMObject GetParentOfObject1()
        {
            return ParentOfObject1;
        }

        public IDMObject GetParentOfObject2()
        {
            return ParentOfObject2;
        }

        public bool DoEcoAction(TECO_Mode argMode)
        {
            return ECO_Action(argMode);
        }

        public ITreeNode GetLinkNode()
        {
            return LinkNode;
        }

        public IDocument GetDocument1()
        {
            return Document1;
        }

        public IDocument GetDocument2()
        {
            return Document2;
        }

        /// <summary>
        /// Returns -1 for a missing object, the same value Export_ToTreeListItem_Impl uses for "no
        /// image".
        /// </summary>
        public int Object1ImageIndex()
        {
            return ObjectInDocument1 == null ? -1 : ObjectInDocument1.DM_ImageIndex();
        }

        public int Object2ImageIndex()
        {
            return ObjectInDocument2 == null ? -1 : ObjectInDocument2.DM_ImageIndex();
        }

        public void DoCrossProbeObject1()
        {
            if (ObjectInDocument1 != null) CrossProbeHelper.DoCrossProbeBase(ObjectInDocument1);
        }

        public void DoCrossProbeObject2()
        {
            if (ObjectInDocument2 != null) CrossProbeHelper.DoCrossProbeBase(ObjectInDocument2);
        }

        /// <summary>
        /// eUpdateNone is valid without any check. For any other decision, the decision is swapped
        /// in so that SynchronizeAction and ECO_Action see it, then ECO_Action runs in
        /// check-support mode. The finally block restores the saved decision even if the check
        /// throws.
        /// </summary>
        public bool IsActionValid(TSynchronizeDecision argSynchronizeDecision)
        {
            if (argSynchronizeDecision == TSynchronizeDecision.eUpdateNone) return true;
            var saved = SynchronizeDecision;
            try
            {
                SynchronizeDecision = argSynchronizeDecision;
                return ECO_Action(TECO_Mode.eECO_CheckSupportForAction);
            }
            finally 
            {
                SynchronizeDecision = saved;
            }
        }

        public void Export_ToTreeListItem(ITree argTree, ITreeNode argNode)
        {
            Export_ToTreeListItem_Impl(argTree, argNode);
        }

        /// <summary>
        /// Fills the tree list columns in a fixed order. Column 1 and 2 hold the object
        /// descriptors, 3 the decision as a number, 4 the verb, 5 the affected object, 6 the
        /// direction and 7 the affected document. Column 0 is not set here.
        /// </summary>
        public virtual void Export_ToTreeListItem_Impl(ITree aTree, ITreeNode aNode)
        {
            aNode.SetData(this);
            // Recorded so that GetLinkNode can return the row this difference was last exported
            // to.
            LinkNode = aNode;
            aNode.SetString(1, ObjectDescriptor1());
            aNode.SetString(2, ObjectDescriptor2());
            aNode.SetString(3, ((int)SynchronizeDecision).ToString());
            aNode.SetString(4, GetState_VerbString());
            aNode.SetString(5, GetState_AffectedObjectDescriptorString());
            aNode.SetString(6, GetState_DirectionDescriptorString());
            aNode.SetString(7, GetState_AffectedDocumentDescriptorString());
            aNode.SetImageIndex(-1);
            aNode.SetSelectedIndex(-1);
        }

        public ITreeNode Export_ToTreeView(ITree argTree, ITreeNode argNode)
        {
            return Export_ToTreeView_Impl(argTree, argNode);
        }

        public virtual ITreeNode Export_ToTreeView_Impl(ITree aTree, ITreeNode aNode)
        {
            // The parent node's text comes from GetState_DifferenceDetails, which is empty in the
            // base class and overridden in subclasses.
            var newNode = TreeListUtils.AddTreeNode(aTree, aNode, GetState_DifferenceDetails(), GetImageIndex(), this);

            // Each related object gets an untagged child node (its data is null) that carries the
            // DM object itself, so a selection can resolve to the object rather than to the
            // difference.
            for (int index = RelatedObjects.Count, i = 0; i < index; i++)
            {
                var dmObject = RelatedObjects[i];
                TreeListUtils.AddTreeNode(aTree, newNode, dmObject.DM_LongDescriptorString(), dmObject.DM_ImageIndex(), null).SetDMObject(dmObject);
            }
            return newNode;
        }

        public virtual DifferenceManagerTypes.SynchronizeAction SynchronizeAction()
        {
            return DifferenceManagerTypes.SynchronizeAction.eNoAction;
        }

        /// <summary>
        /// In the check, validate and report modes, both documents are loaded first so the helper
        /// can inspect their contents. A null document is skipped.
        /// </summary>
        public virtual bool ECO_Action(TECO_Mode mode)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction || mode == TECO_Mode.eECO_ValidateAction || mode == TECO_Mode.eModeReport)
            {
                Document1?.DM_LoadDocument();
                Document2?.DM_LoadDocument();
            }
            switch (SynchronizeAction())
            {
                // The missing side is the target. If object 1 is null, object 2 is added to
                // document 1, and otherwise object 1 is added to document 2.
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                    if (ObjectInDocument1 == null)
                        return DMObjectHelper.ECO_AddObject(Document1, mode, ObjectInDocument2);
                    else
                        return DMObjectHelper.ECO_AddObject(Document2, mode, ObjectInDocument1);

                // Parents are passed as source parent, then target parent. With object 1 null,
                // object 2 under ParentOfObject2 goes into ParentOfObject1 in document 1.
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    if (ObjectInDocument1 == null)
                        return DMObjectHelper.ECO_AddMemberToObject(Document1, mode, ObjectInDocument2, ParentOfObject2, ParentOfObject1);
                    else
                        return DMObjectHelper.ECO_AddMemberToObject(Document2, mode, ObjectInDocument1, ParentOfObject1, ParentOfObject2);

                // Removal works on the present side. If object 1 is null, object 2 is removed from
                // document 2, and otherwise object 1 is removed from document 1.
                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    if (ObjectInDocument1 == null)
                        return DMObjectHelper.ECO_RemoveObject(Document2, mode, ObjectInDocument2);
                    else
                        return DMObjectHelper.ECO_RemoveObject(Document1, mode, ObjectInDocument1);

                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    if (ObjectInDocument1 == null)
                        return DMObjectHelper.ECO_RemoveMemberFromObject(Document2, mode, ObjectInDocument2, ParentOfObject2);
                    else
                        return DMObjectHelper.ECO_RemoveMemberFromObject(Document1, mode, ObjectInDocument1, ParentOfObject1);

                // The document-1 object is changed to match the document-2 object, using the
                // modification kind, which subclasses may override.
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    return DMObjectHelper.ECO_ChangeObject(Document1, mode, GetState_ModificationKind(), ObjectInDocument1, ObjectInDocument2, null);

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    return DMObjectHelper.ECO_ChangeObject(Document2, mode, GetState_ModificationKind(), ObjectInDocument2, ObjectInDocument1, null);

                // Covers eNoAction and eActionNotSupported. IsActionValid therefore reports these
                // as unsupported.
                default:
                    return false;
            }
        }

        protected virtual TModificationKind GetState_ModificationKind()
        {
            return RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind];
        }

        /// <summary>
        /// Builds 13 fields joined by "|": the two file names, the two document kinds, the
        /// difference type, the two object descriptors, the decision, the verb, the affected
        /// object, the direction, the affected document and the full action sentence. A missing
        /// document is written as "No Document".
        /// </summary>
        public String GetState_ReportString()
        {
            string GetDocumentFilename(IDocument aDocument)
            {
                return aDocument != null ? aDocument.DM_FileName() : "No Document";
            }

            return GetDocumentFilename(Document1) + Delimiter +
                GetDocumentFilename(Document2) + Delimiter +
                GetDocumentKindDescription(Document1) + Delimiter +
                GetDocumentKindDescription(Document2) + Delimiter +
                DifferenceServiceFactory.DifferenceService.GetDifferenceTypeDescription(DifferenceKind) + Delimiter +
                ObjectDescriptor1() + Delimiter +
                ObjectDescriptor2() + Delimiter +
                GetState_DecisionString() + Delimiter +
                GetState_VerbString() + Delimiter +
                GetState_AffectedObjectDescriptorString() + Delimiter +
                GetState_DirectionDescriptorString() + Delimiter +
                GetState_AffectedDocumentDescriptorString() + Delimiter +
                GetState_FullActionDescriptorString();
        }

        /// <summary>
        /// Wraps the short descriptor in brackets, for example "[R1]", or gives an empty string
        /// when there is no object.
        /// </summary>
        protected virtual String ObjectDescriptor1()
        {
            return ObjectInDocument1 == null ? String.Empty : $"[{ObjectInDocument1.DM_ShortDescriptorString()}]";
        }

        protected virtual String ObjectDescriptor2()
        {
            return ObjectInDocument2 == null ? String.Empty : $"[{ObjectInDocument2.DM_ShortDescriptorString()}]";
        }

        /// <summary>
        /// Empty in the base class, so the add-member and remove-member texts end with " To " or "
        /// From " unless a subclass supplies a parent name.
        /// </summary>
        protected virtual String ParentDescriptor1()
        {
            return String.Empty;
        }

        protected virtual String ParentDescriptor2()
        {
            return String.Empty;
        }

        /// <summary>
        /// Prefers the object's owner document name, falls back to the document's short descriptor,
        /// and is empty when both are missing.
        /// </summary>
        protected virtual String DocumentDescriptor1()
        {
            return ObjectInDocument1 != null ? ObjectInDocument1.DM_OwnerDocumentName() : Document1 !=  null ? Document1.DM_ShortDescriptorString() : String.Empty;
        }

        protected virtual String DocumentDescriptor2()
        {
            return ObjectInDocument2 != null ? ObjectInDocument2.DM_OwnerDocumentName() : Document2 != null ? Document2.DM_ShortDescriptorString() : String.Empty;
        }

        private String GetState_DecisionString()
        {
            // Looks the string up by the decision value. This lookup is used only in the report
            // line.
            return global::Differences.Interfaces.Consts.cSynchronizeDecisionStrings[SynchronizeDecision];
        }

        private String GetState_VerbString()
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                    return "Add";

                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    return "Remove";

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    return "Update";

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    return "Update";

                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    return "Add";

                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    return "Remove";

                default:
                    return "No Action";
            }
        }

        /// <summary>
        /// For add or remove object, the present object is named. For member actions, the present
        /// object is joined to a parent descriptor with " To " or " From ". For changes, the object
        /// on the side being changed is named.
        /// </summary>
        private String GetState_AffectedObjectDescriptorString()
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    return ObjectInDocument1 == null ? ObjectDescriptor2() : ObjectDescriptor1();

                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    return ObjectInDocument1 == null ? ObjectDescriptor2() + " To " + ParentDescriptor1() : ObjectDescriptor1() + " To " + ParentDescriptor2();

                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    return ObjectInDocument1 == null ? ObjectDescriptor2() + " From " + ParentDescriptor2() : ObjectDescriptor1() + " From " + ParentDescriptor1();

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    return ObjectDescriptor1();

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    return ObjectDescriptor2();

                default:
                    return String.Empty;
            }
        }

        private String GetState_DirectionDescriptorString()
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                    return "To";

                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    return "From";

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    return "In";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Empty when there is no action. Otherwise the document is chosen from the decision rather
        /// than from the action, so it names the document that will be updated.
        /// </summary>
        private String GetState_AffectedDocumentDescriptorString()
        {
            if (SynchronizeAction() == DifferenceManagerTypes.SynchronizeAction.eNoAction) return String.Empty;
            switch (SynchronizeDecision)
            {
                case TSynchronizeDecision.eUpdateDocument1:
                    return DocumentDescriptor1();

                case TSynchronizeDecision.eUpdateDocument2:
                    return DocumentDescriptor2();

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Joins four parts with spaces, for example "Update [R1] In B". Empty parts leave extra
        /// spaces, and eNoAction gives "No Action" followed by three spaces.
        /// </summary>
        private String GetState_FullActionDescriptorString()
        {
            return $"{GetState_VerbString()} {GetState_AffectedObjectDescriptorString()} {GetState_DirectionDescriptorString()} {GetState_AffectedDocumentDescriptorString()}";
        }

        public virtual String GetState_DifferenceDetails()
        {
            return String.Empty;
        }

        public String OwnerDocumentName()
        {
            return OwnerDocument == null ? String.Empty : OwnerDocument.DM_FileName();
        }

        public virtual bool IsDifferenceInCaseOnly()
        {
            return false;
        }

        /// <summary>
        /// Highlights, in aDocument, the bounding area of the other document's object together with
        /// aObjectInDoc itself. This happens only when the other object is an IWrapper and the
        /// document is open as a highlightable server document. A non-wrapper falls back to a plain
        /// cross-probe of aObjectInDoc.
        /// </summary>
        private void HighlightObjects(IDocument aDocument, IDMObject aObjectInDoc, IDMObject aObjectInOtherDoc)
        {
            if (aObjectInOtherDoc is IWrapper aWrapperInOtherDoc)
            {
                TRect rect = DMObjectHelper.BoundingRectangle(aWrapperInOtherDoc);
                IServerDocument document = DXP.GlobalVars.Client.GetDocumentByPath(aDocument.DM_FullPath());
                if (document != null && document is IHighlightedDocument aDocument2)
                {
                    aDocument2.HL_Begin();
                    try
                    {
                        THighlightMethodSet methodSet = EDP.GlobalVars.EDPWorkspace.DM_Preferences().GetHighlightMethodSet();
                        // Steps through every highlight method between the enum's First and Last
                        // values and adds the ones enabled in the workspace preferences.
                        for (THighlightMethod method = THighlightMethodConsts.First; method <= THighlightMethodConsts.Last; method++)
                        {
                            if (methodSet.ContainsValue(method))
                            {
                                aDocument2.HL_HighlightMethod_Add(method);
                            }
                        }
                        aDocument2.HL_Register_Area(rect);
                        if (aObjectInDoc != null)
                        {
                            aDocument2.HL_Register_DMObject(aObjectInDoc);
                        }
                    }
                    finally
                    {
                        // Runs in finally so that every HL_Begin is matched by HL_End, even if a
                        // registration throws.
                        aDocument2.HL_End();
                    }
                }
            }
            else if (aObjectInDoc != null)
            {
                CrossProbeHelper.DoCrossProbeBase(aObjectInDoc);
            }
        }

        /// <summary>
        /// Gives "No Document" for null, the same placeholder GetDocumentFilename uses in the
        /// report line.
        /// </summary>
        internal static String GetDocumentKindDescription(IDocument aDocument)
        {
            return aDocument != null ? WMBasicUtils.GetDescriptionForDocumentKind(aDocument.DM_DocumentKind()) : "No Document";
        }
    }
}
