/*
 * Holds an optional array-capable name definition, typed value and unit, and exports the ones that
 * are set as children of one tree-view node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifParameter : EDIFObject
    {
        public AutoEdifNameDefWithArray FNameDefWithArray { get; set; }
        public AutoEdifTypedValue FTypedValue { get; set; }
        public AutoEdifUnit FUnit { get; set; }

        /// <summary>
        /// No property is set here, so all three start null.
        /// </summary>
        public AutoEdifParameter(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Parameter"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Export order is name, then value, then unit. Each is skipped when null, so an object
            // with only a name yields a single child.
            if (FNameDefWithArray != null) { FNameDefWithArray.Export_ToTreeView(treeView, internalTreeNode, "NameDefWithArray"); }
            if (FTypedValue != null) { FTypedValue.Export_ToTreeView(treeView, internalTreeNode, "TypedValue"); }
            if (FUnit != null) { FUnit.Export_ToTreeView(treeView, internalTreeNode, "Unit"); }

            return internalTreeNode;
        }

    }
}
