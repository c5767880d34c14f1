/*
 * A changed-object difference that owns child differences and exports itself as a tree. Its own
 * node comes first, then one node per related object, then one category node per difference kind
 * that has children, with those children beneath it. Children are appended through
 * AddChildDifference before export. Parameter sets and variants show their hashed description as
 * descriptor text. Each child must implement IExportableToTreeNode, or export throws.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.Differences
{
    using global::Differences.Interfaces;
    using System.Collections.Generic;

    internal class Difference_HierarchicalObject : ChangedObjectDifference, IDifference_HierarchicalObject
    {
        /// <summary>
        /// Child differences in insertion order; the constructor creates the list empty, so it is
        /// never null, and duplicates are kept.
        /// </summary>
        private List<IDifference> differences;

        public Difference_HierarchicalObject(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2) : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
        {
            this.differences = new List<IDifference>();
        }

        /// <summary>
        /// No null or duplicate check; a null child would fail later, when its kind is read during
        /// export.
        /// </summary>
        public void AddChildDifference(IDifference argDifference)
        {
            this.differences.Add(argDifference);
        }

        protected override string ObjectDescriptor1()
        {
            // Side 1's object is read without a null check, so it must be present; kinds other
            // than parameter set or variant use the base descriptor.
            if (ObjectInDocument1.DM_ObjectKind() == TWorkspaceObjectId.eParameterSet || ObjectInDocument1.DM_ObjectKind() == TWorkspaceObjectId.eVariant)
                return ObjectInDocument1.HashedObject_Description();

            return base.ObjectDescriptor1();
        }

        protected override string ObjectDescriptor2()
        {
            // Same rule for side 2: its object must be present, and only parameter sets and
            // variants use the hashed description.
            if (this.ObjectInDocument2.DM_ObjectKind() == TWorkspaceObjectId.eParameterSet || this.ObjectInDocument2.DM_ObjectKind() == TWorkspaceObjectId.eVariant)
                return ObjectInDocument2.HashedObject_Description();

            return base.ObjectDescriptor2();
        }

        public override ITreeNode Export_ToTreeView_Impl(ITree aTree, ITreeNode aNode)
        {
            // The difference's own node is added under the given node with this difference as its
            // data, and it becomes the parent of every node added below.
            ITreeNode lRetNode = aTree.AddTreeNode(aNode, GetState_DifferenceDetails(), GetImageIndex(), this);
            int lRelatedObjectsCount = RelatedObjects.Count;
            for (int lIdx = 0; lIdx < lRelatedObjectsCount; lIdx++)
            {
                var lRelatedObject = RelatedObjects[lIdx];
                // Each related object is labelled with its long descriptor, " in ", then its owner
                // document name; for example, descriptor X in document Y gives "X in Y".
                aTree.AddTreeNode(lRetNode, lRelatedObject.DM_LongDescriptorString() + " in " + lRelatedObject.DM_OwnerDocumentName(), lRelatedObject.DM_ImageIndex(), lRelatedObject);
            }
            // Kinds are walked from eDifferenceKind_Extra_WorkspaceOrLibrarySource to
            // eDifferenceKind_ItemRevisionChanged inclusive, relying on enum order, so a child
            // whose kind lies outside that range is never exported.
            for (TDifferenceKind lDifferenceKind = TDifferenceKind.eDifferenceKind_Extra_WorkspaceOrLibrarySource; lDifferenceKind <= TDifferenceKind.eDifferenceKind_ItemRevisionChanged; lDifferenceKind++)
            {
                var lDifferenceCount = CountDifferencesByKind(lDifferenceKind);
                // Kinds with no children get no category node, so empty categories never appear.
                if (lDifferenceCount > 0)
                {
                    // The label is the kind's description followed by the count in parentheses;
                    // for example, three children of one kind give "...(3)". The image index is 8,
                    // and the node carries no data object.
                    ITreeNode lCategoryNode = aTree.AddTreeNode(lRetNode, $"{DifferenceServiceFactory.DifferenceService.GetDifferenceTypeDescription(lDifferenceKind)}({lDifferenceCount})", 8, null);
                    // Children keep their insertion order within each category.
                    for (int lassocObjDifferenceIter = 0; lassocObjDifferenceIter < differences.Count; lassocObjDifferenceIter++)
                    {
                        IDifference lDifference = differences[lassocObjDifferenceIter];

                        if (lDifference.GetDifferenceKind() == lDifferenceKind)
                        {
                            ExportDifferenceToTreeView(aTree, lDifference, lCategoryNode);
                        }
                    }
                    // Each category is expanded after its children are added, passing false as
                    // given.
                    lCategoryNode.Expand(false);
                }
            }
            return lRetNode;
        }

        private void ExportDifferenceToTreeView(ITree aTree, IDifference aDifference, ITreeNode aNode)
        {
            // An as-cast means an unsupported child raises a plain Exception with this message
            // rather than an InvalidCastException.
            IExportableToTreeNode exportableTreeNode = aDifference as IExportableToTreeNode;
            if (exportableTreeNode is null)
                throw new Exception("IExportableToTreeObject not supported");
            exportableTreeNode.Export_ToTreeView(aTree, aNode);
        }

        /// <summary>
        /// Linear scan that counts the children of the given kind; it returns 0 for an empty list
        /// or when no kind matches.
        /// </summary>
        private int CountDifferencesByKind(TDifferenceKind aDifferenceKind)
        {
            int counter = 0;
            for (int i = 0; i < differences.Count; i++)
            {
                if (differences[i].GetDifferenceKind() == aDifferenceKind)
                    counter++;
            }

            return counter;
        }
    }
}
