/*
 * Holds a parsed time interval with optional start and end parts. It exports the interval as a
 * tree node with those parts as children when they are set.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifTimeInterval : EDIFObject
    {        
        public AutoEdifTimeInterval_Start FTimeInterval_Start { get; set; }
        public AutoEdifTimeInterval_End FTimeInterval_End { get; set; }

        public AutoEdifTimeInterval(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "TimeInterval";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // Start is added before end. Either part may be missing, and with both null this
            // method adds no children.
            FTimeInterval_Start?.Export_ToTreeView(treeView, node, "TimeInterval_Start");
            FTimeInterval_End?.Export_ToTreeView(treeView, node, "TimeInterval_End");

            return node;
        }
    }
}
