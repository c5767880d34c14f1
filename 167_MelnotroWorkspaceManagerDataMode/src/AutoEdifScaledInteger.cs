/*
 * Holds an integer value with an optional FReal member for one ScaledInteger element and exports
 * them under one node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifScaledInteger : EDIFObject
    {
        public int FValue { get; set; }
        public AutoEdifE FReal { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifScaledInteger(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "ScaledInteger";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The value leaf is always added, so with FValue unset it reads "Value-0"; FReal adds
            // a node only when it is not null.
            AddTreeNode(treeView, thisNode, "Value-" + FValue.ToString(), 0, this);
            if (FReal != null)
                FReal.Export_ToTreeView(treeView, thisNode, "Real");

            return thisNode;
        }

    }
}
