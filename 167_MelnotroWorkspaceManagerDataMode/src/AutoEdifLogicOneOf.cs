/*
 * Holds a logic one-of as a list of logic names and a list of nested logic lists, and renders both
 * as groups under one tree node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLogicOneOf : EDIFObject
    {
        #region Properties

        public List<AutoEdifNameRef> List_LogicName { get; set; } = null!;

        /// <summary>
        /// Logic lists can themselves hold logic one-ofs, so export recurses through as many levels
        /// as the data nests.
        /// </summary>
        public List<AutoEdifLogicList> List_LogicLists { get; set; } = null!;

        #endregion

        public AutoEdifLogicOneOf(EDIFAutoParser parser) : base(parser)
        {
            // Both lists are created here so Export_ToTreeView can pass them on without null
            // checks, and an empty list is still handed to Export_ListToTreeView.
            List_LogicName = new List<AutoEdifNameRef>();
            List_LogicLists = new List<AutoEdifLogicList>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicOneOf";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView(List_LogicName, treeView, childNode, ImageIndex(), "LogicName");
            Export_ListToTreeView(List_LogicLists, treeView, childNode, ImageIndex(), "LogicLists");

            return childNode;
        }
    } // class AutoEdifLogicOneOf
} // namespace Melnotro.WorkspaceManager.DataModel
