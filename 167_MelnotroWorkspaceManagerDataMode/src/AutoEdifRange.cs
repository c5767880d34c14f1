/*
 * Holds the bound forms a Range element can take (less than, greater than, at most, at least,
 * exactly, between) and exports whichever are set. All six members start null.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifRange : EDIFObject
    {
        /// <summary>
        /// Nothing here limits how many of the six are set; export shows each non-null one.
        /// </summary>
        public AutoEdifLessThan FLessThan { get; set; }
        public AutoEdifGreaterThan FGreaterThan { get; set; }
        public AutoEdifAtMost FAtMost { get; set; }
        public AutoEdifAtLeast FAtLeast { get; set; }
        public AutoEdifExactly FExactly { get; set; }
        public AutoEdifBetween FBetween { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifRange(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Range";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Each set member becomes a child node, in the fixed order of these checks and
            // captioned with its form; a range holding only FBetween adds a single "Between"
            // child.
            if (FLessThan != null)
                FLessThan.Export_ToTreeView(treeView, thisNode, "LessThan");
            if (FGreaterThan != null)
                FGreaterThan.Export_ToTreeView(treeView, thisNode, "GreaterThan");
            if (FAtMost != null)
                FAtMost.Export_ToTreeView(treeView, thisNode, "AtMost");
            if (FAtLeast != null)
                FAtLeast.Export_ToTreeView(treeView, thisNode, "AtLeast");
            if (FExactly != null)
                FExactly.Export_ToTreeView(treeView, thisNode, "Exactly");
            if (FBetween != null)
                FBetween.Export_ToTreeView(treeView, thisNode, "Between");

            return thisNode;
        }

    }
}
