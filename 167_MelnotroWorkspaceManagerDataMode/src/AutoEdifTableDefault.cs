/*
 * Holds a parsed table default made of six optional parts (logic ref, port ref, no change, table,
 * delay and load delay). It exports whichever parts are set as children of one tree node, in that
 * order.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifTableDefault : EDIFObject
    {
        public AutoEdifLogicRef FLogicRef { get; set; }
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifNoChange FNoChange { get; set; }
        public AutoEdifTable FTable { get; set; }
        public AutoEdifDelay FDelay { get; set; }
        public AutoEdifLoadDelay FLoadDelay { get; set; }

        /// <summary>
        /// All six parts start null, so a default with nothing assigned exports as a bare node.
        /// </summary>
        public AutoEdifTableDefault(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "TableDefault";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            FLogicRef?.Export_ToTreeView(treeView, node, "LogicRef");
            FPortRef?.Export_ToTreeView(treeView, node, "PortRef");
            FNoChange?.Export_ToTreeView(treeView, node, "NoChange");
            // FTable exports a whole AutoEdifTable subtree, which can list further table defaults
            // beneath this one.
            FTable?.Export_ToTreeView(treeView, node, "Table");
            FDelay?.Export_ToTreeView(treeView, node, "Delay");
            FLoadDelay?.Export_ToTreeView(treeView, node, "LoadDelay");

            return node;
        }
    }
}
