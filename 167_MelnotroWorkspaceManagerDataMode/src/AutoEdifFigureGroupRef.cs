/*
 * Holds a FigureGroupRef construct and exports it as a tree node. The construct is the referenced
 * group name plus any library references, and the export puts the name and a "LibraryRefs" group
 * beneath the node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>FigureGroupRef</i> EDIF construct. </summary>
    internal class AutoEdifFigureGroupRef : EDIFObject
    {
        public AutoEdifFigureGroupRef(EDIFAutoParser parser)
            : base(parser)
        {
            // Only the list needs initialising: the export passes it without a null check, while
            // FGroupName is guarded by ?. there.
            List_LibraryRefs = new List<AutoEdifLibraryRef>();
        }

        #region Properties
        public AutoEdifNameRef FGroupName { get; set; }
        public List<AutoEdifLibraryRef> List_LibraryRefs { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "FigureGroupRef"; callers such as FigureGroupObject pass
        /// that same caption explicitly.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureGroupRef";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FGroupName?.Export_ToTreeView(treeView, newNode, "GroupName");
            // The library references come after the name, under one group caption.
            EDIFObject.Export_ListToTreeView(List_LibraryRefs, treeView, newNode, ImageIndex(), "LibraryRefs");
            return newNode;
        }
        #endregion
    }
}
