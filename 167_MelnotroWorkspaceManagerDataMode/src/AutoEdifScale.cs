/*
 * Pairs an EDIF unit count with an external unit count, plus an optional unit, for one Scale
 * element and exports them as a tree subtree.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifScale : EDIFObject
    {
        /// <summary>
        /// Both counts are AutoEdifScaledInteger objects, so each one exports its own Value leaf
        /// beneath its node.
        /// </summary>
        public AutoEdifScaledInteger FEdifUnits { get; set; }
        public AutoEdifScaledInteger FExternalUnits { get; set; }
        public AutoEdifUnit FUnit { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifScale(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Scale";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Children appear as EdifUnits, ExternalUnits and Unit, in that order, and each is
            // skipped while it is null.
            if (FEdifUnits != null)
                FEdifUnits.Export_ToTreeView(treeView, thisNode, "EdifUnits");
            if (FExternalUnits != null)
                FExternalUnits.Export_ToTreeView(treeView, thisNode, "ExternalUnits");
            if (FUnit != null)
                FUnit.Export_ToTreeView(treeView, thisNode, "Unit");

            return thisNode;
        }

    }
}
