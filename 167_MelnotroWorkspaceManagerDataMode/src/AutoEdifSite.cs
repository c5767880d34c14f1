/*
 * Holds a parsed site, made of an optional view reference and an optional transform. It exports
 * the site as a tree node with those two children when they are set.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSite : EDIFObject
    {
        public AutoEdifViewRef FViewRef { get; set; }
        public AutoEdifTransform FTransform { get; set; }

        public AutoEdifSite(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Site";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // Each child is added only when it is non-null. The view ref comes first, then the
            // transform.
            FViewRef?.Export_ToTreeView(treeView, node, "ViewRef");
            FTransform?.Export_ToTreeView(treeView, node, "Transform");

            return node;
        }
    }
}
