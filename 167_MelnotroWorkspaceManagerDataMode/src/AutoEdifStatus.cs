/*
 * Holds a parsed status block as three lists: writer information, comments and user data. It
 * exports them as groups under one tree node, in that order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifStatus : EDIFObject
    {
        public List<AutoEdifWritten> List_WriterInformation { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifStatus(EDIFAutoParser parser) : base(parser)
        {
            // List_WriterInformation holds AutoEdifWritten entries. Its group caption is
            // "WriterInformation", not the element type name.
            List_WriterInformation = new List<AutoEdifWritten>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        /// <summary>
        /// Returns the node it created, so callers can keep attaching to it after the groups are in
        /// place.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Status";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_WriterInformation, treeView, node, ImageIndex(), "WriterInformation");
            Export_ListToTreeView(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");

            return node;
        }
    }
}
