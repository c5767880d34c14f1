/*
 * Collects the ports, port groups, comments and user data of one PortMap element and mirrors them
 * in a tree view. The object has no single-valued children: its whole content lives in four lists,
 * which the constructor creates empty and the parser fills. Export_ToTreeView adds one node and
 * hands the lists to the base list exporter in a fixed order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPortMap : EDIFObject
    {
        /// <summary>
        /// List_Ports holds AutoEdifPortRef objects, so each port is a reference, and its export
        /// follows AutoEdifPortRef's own tree layout.
        /// </summary>
        public List <AutoEdifPortRef> List_Ports { get; set; }
        public List <AutoEdifPortGroup> List_Groups { get; set; }

        public List <AutoEdifComment> List_Comments { get; set; }
        public List <AutoEdifUserData> List_UserDataItems { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPortMap(EDIFAutoParser parser) : base(parser)
        {
            List_Ports = new List <AutoEdifPortRef>();
            List_Groups = new List <AutoEdifPortGroup>();
            List_Comments = new List <AutoEdifComment>();
            List_UserDataItems = new List <AutoEdifUserData>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PortMap";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            Export_ListToTreeView <AutoEdifPortRef>(List_Ports, treeView, thisNode, ImageIndex(), "Ports");
            Export_ListToTreeView <AutoEdifPortGroup>(List_Groups, treeView, thisNode, ImageIndex(), "Groups");
            Export_ListToTreeView <AutoEdifComment>(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView <AutoEdifUserData>(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }

    }
}
