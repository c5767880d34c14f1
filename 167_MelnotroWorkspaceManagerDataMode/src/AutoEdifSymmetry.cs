/*
 * Holds a parsed symmetry as a list of transforms and exports it as one tree node with a
 * Transforms group.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSymmetry : EDIFObject
    {
        public List<AutoEdifTransform> List_Transforms { get; set; }

        public AutoEdifSymmetry(EDIFAutoParser parser) : base(parser)
        {
            // Created empty, so a symmetry with no transforms still hands a non-null list to the
            // export.
            List_Transforms = new List<AutoEdifTransform>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Symmetry";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_Transforms, treeView, node, ImageIndex(), "Transforms");

            return node;
        }
    }
}
