/*
 * Holds an integer numerator and denominator for one ScaleY element and shows each as a leaf under
 * one node, laid out the same way AutoEdifScaleX does.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifScaleY : EDIFObject
    {
        /// <summary>
        /// Both values start at 0 until set, and no ratio is computed here.
        /// </summary>
        public int FNumerator { get; set; }
        public int FDenominator { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifScaleY(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "ScaleY";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // With FDenominator = 2 the second leaf reads "Denominator-2"; both leaves use image
            // index 0.
            AddTreeNode(treeView, thisNode, "Numerator-" + FNumerator.ToString(), 0, this);
            AddTreeNode(treeView, thisNode, "Denominator-" + FDenominator.ToString(), 0, this);

            return thisNode;
        }

    }
}
