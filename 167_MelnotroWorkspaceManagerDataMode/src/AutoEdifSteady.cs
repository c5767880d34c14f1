/*
 * Holds a parsed steady element made of six optional parts (name ref with member, port ref, port
 * list, duration, transition and becomes). It exports whichever parts are set as children of one
 * tree node.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSteady : EDIFObject
    {
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifPortList FPortList { get; set; }
        public AutoEdifDuration FDuration { get; set; }
        public AutoEdifTransition FTransition { get; set; }
        public AutoEdifBecomes FBecomes { get; set; }

        /// <summary>
        /// No part is created here; all six stay null until they are assigned.
        /// </summary>
        public AutoEdifSteady(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Steady";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // Children appear in this fixed order and null parts are skipped. For example, a
            // steady with only FDuration set gets a single Duration child.
            FNameRefWithMember?.Export_ToTreeView(treeView, node, "NameRefWithMember");
            FPortRef?.Export_ToTreeView(treeView, node, "PortRef");
            FPortList?.Export_ToTreeView(treeView, node, "PortList");
            FDuration?.Export_ToTreeView(treeView, node, "Duration");
            FTransition?.Export_ToTreeView(treeView, node, "Transition");
            FBecomes?.Export_ToTreeView(treeView, node, "Becomes");

            return node;
        }
    }
}
