/*
 * Holds an optional array-capable name definition and lists of AutoEdifUnused entries, properties,
 * comments and user data, and exports them as one tree-view branch.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOffPageConnector : EDIFObject
    {
        public AutoEdifNameDefWithArray FNameDefWithArray { get; set; }
        public List<AutoEdifUnused> List_Unuseds { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifOffPageConnector(EDIFAutoParser parser) : base(parser)
        {
            // All four lists start empty. The name definition is the only member the constructor
            // leaves null.
            List_Unuseds = new List<AutoEdifUnused>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "OffPageConnector"; }

            // The node created here becomes the parent of every child exported below and is the
            // value returned, so a caller can attach further nodes to it.
            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The name definition is exported first, and only when present. The four lists follow
            // in declaration order.
            if (FNameDefWithArray != null) { FNameDefWithArray.Export_ToTreeView(treeView, internalTreeNode, "NameDefWithArray"); }
            Export_ListToTreeView<AutoEdifUnused>(List_Unuseds, treeView, internalTreeNode, ImageIndex(), "Unuseds");
            Export_ListToTreeView<AutoEdifProperty>(List_Properties, treeView, internalTreeNode, ImageIndex(), "Properties");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, internalTreeNode, ImageIndex(), "UserDataItems");

            return internalTreeNode;
        }

    }
}
