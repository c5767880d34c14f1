/*
 * Stores an integer numerator and denominator for one ScaleX element and exports each as a leaf.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifScaleX : EDIFObject
    {
        /// <summary>
        /// Both values default to 0; the class divides nothing, so a 0 denominator is kept and
        /// shown as it is.
        /// </summary>
        public int FNumerator { get; set; }
        public int FDenominator { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifScaleX(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "ScaleX";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Leaves read prefix then value, so FNumerator = 3 gives "Numerator-3".
            AddTreeNode(treeView, thisNode, "Numerator-" + FNumerator.ToString(), 0, this);
            AddTreeNode(treeView, thisNode, "Denominator-" + FDenominator.ToString(), 0, this);

            return thisNode;
        }

    }
}
