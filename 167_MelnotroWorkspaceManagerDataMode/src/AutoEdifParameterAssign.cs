/*
 * Pairs a name reference with member and a typed value, and exports both, when set, under one
 * tree-view node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifParameterAssign : EDIFObject
    {
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        public AutoEdifTypedValue FTypedValue { get; set; }

        /// <summary>
        /// Both properties start null and are exported only once assigned.
        /// </summary>
        public AutoEdifParameterAssign(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A non-empty caption from the caller replaces the default label.
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "ParameterAssign"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The name reference is exported before the value, each with a fixed child caption.
            if (FNameRefWithMember != null) { FNameRefWithMember.Export_ToTreeView(treeView, internalTreeNode, "NameRefWithMember"); }
            if (FTypedValue != null) { FTypedValue.Export_ToTreeView(treeView, internalTreeNode, "TypedValue"); }

            return internalTreeNode;
        }

    }
}
