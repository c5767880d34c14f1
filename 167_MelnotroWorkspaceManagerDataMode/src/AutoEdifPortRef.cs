/*
 * Represents a reference to a port, optionally qualified by an instance and a view, and exports it
 * as a tree node. Every member starts null and is filled from outside.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPortRef : EDIFObject
    {
        public AutoEdifNameRefWithMember FPortName { get; set; }
        /// <summary>
        /// This member has the class's own type, so references can nest; export recurses one level
        /// per nested PortRef until a null FPortRef ends the chain.
        /// </summary>
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifInstanceRef FInstanceRef { get; set; }
        public AutoEdifViewRef FViewRef { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPortRef(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PortRef";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Children appear in the order name, nested reference, instance, view, skipping any
            // that are null.
            if (FPortName != null)
                FPortName.Export_ToTreeView(treeView, thisNode, "PortName");
            if (FPortRef != null)
                FPortRef.Export_ToTreeView(treeView, thisNode, "PortRef");
            if (FInstanceRef != null)
                FInstanceRef.Export_ToTreeView(treeView, thisNode, "InstanceRef");
            if (FViewRef != null)
                FViewRef.Export_ToTreeView(treeView, thisNode, "ViewRef");

            return thisNode;
        }

    }
}
