/*
 * Holds an integer value with an optional figure group reference, figure operation and corner
 * type, and exports them as a tree-view branch that always starts with a value leaf.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOversize : EDIFObject
    {
        public int FValue { get; set; }
        public AutoEdifFigureGroupRef FFigureGroupRef { get; set; }
        public AutoEdifFigureOp FFigureOp { get; set; }
        public AutoEdifCornerType FCornerType { get; set; }

        public AutoEdifOversize(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Oversize"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The value is a plain int, so its leaf is shown even when never assigned. An unset
            // object gives "Value-0", and a value of 25 gives "Value-25".
            AddTreeNode(treeView, internalTreeNode, "Value-" + FValue.ToString(), 0, this);
            // The three object children follow the value leaf and are skipped when null.
            if (FFigureGroupRef != null) { FFigureGroupRef.Export_ToTreeView(treeView, internalTreeNode, "FigureGroupRef"); }
            if (FFigureOp != null) { FFigureOp.Export_ToTreeView(treeView, internalTreeNode, "FigureOp"); }
            if (FCornerType != null) { FCornerType.Export_ToTreeView(treeView, internalTreeNode, "CornerType"); }

            return internalTreeNode;
        }
    }
}
