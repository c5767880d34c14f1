/*
 * Pairs a defined name with a port list for one PortListAlias element and exports both as children
 * of a single tree node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPortListAlias : EDIFObject
    {
        /// <summary>
        /// The constructor sets neither child, so both stay null until assigned, and a null one
        /// adds no node.
        /// </summary>
        public AutoEdifNameDefWithArray FNameDefWithArray { get; set; }
        public AutoEdifPortList FPortList { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPortListAlias(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PortListAlias";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FNameDefWithArray != null)
                FNameDefWithArray.Export_ToTreeView(treeView, thisNode, "NameDefWithArray");
            if (FPortList != null)
                FPortList.Export_ToTreeView(treeView, thisNode, "PortList");

            // Returns this element's node, not the last child added.
            return thisNode;
        }

    }
}
