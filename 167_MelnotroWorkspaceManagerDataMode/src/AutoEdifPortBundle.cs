/*
 * Groups an optional array-capable name definition and an optional list of ports with property,
 * comment and user data lists. It exports them beneath its own tree node, single values first.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPortBundle : EDIFObject
    {
        public AutoEdifNameDefWithArray FNameDefWithArray { set; get; }
        /// <summary>
        /// The constructor leaves both single-valued members null, and each is exported only once
        /// assigned.
        /// </summary>
        public AutoEdifListOfPorts FListOfPorts { set; get; }
        public List<AutoEdifProperty> List_Properties { set; get; }
        public List<AutoEdifComment> List_Comments { set; get; }
        public List<AutoEdifUserData> List_UserDataItems { set; get; }
        public AutoEdifPortBundle(EDIFAutoParser parser) : base(parser)
        {
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PortBundle";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            if (FNameDefWithArray != null) FNameDefWithArray.Export_ToTreeView(treeView, thisNode, "NameDefWithArray");
            if (FListOfPorts != null) FListOfPorts.Export_ToTreeView(treeView, thisNode, "ListOfPorts");
            // The caption passed here is spelled Propertys, unlike the property name, so code that
            // matches on caption text must use that spelling.
            Export_ListToTreeView(List_Properties, treeView, thisNode, ImageIndex(), "Propertys");
            Export_ListToTreeView(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }
    }
}
