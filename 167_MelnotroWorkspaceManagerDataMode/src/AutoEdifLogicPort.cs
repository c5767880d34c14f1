/*
 * Holds a logic port definition: an optional name that may carry an array, plus lists of
 * properties, comments and user data, and exports them as a subtree. The constructor creates the
 * three lists, so they start empty rather than null and can be appended to at once.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLogicPort : EDIFObject
    {
        #region Properties

        public AutoEdifNameDefWithArray? FNameDefWithArray { get; set; } = null;

        public List<AutoEdifProperty> List_Propertys { get; set; } = null!;

        public List<AutoEdifComment> List_Comments { get; set; } = null!;

        public List<AutoEdifUserData> List_UserDataItems { get; set; } = null!;

        #endregion

        public AutoEdifLogicPort(EDIFAutoParser parser) : base(parser)
        {
            List_Propertys = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        /// <summary>
        /// Adds this port's node, then the name under it, then one group per list, passing
        /// ImageIndex() so the groups use this object's image index.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicPort";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameDefWithArray?.Export_ToTreeView(treeView, childNode, "NameDefWithArray");
            Export_ListToTreeView(List_Propertys, treeView, childNode, ImageIndex(), "Propertys");
            Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, childNode, ImageIndex(), "UserDataItems");

            return childNode;
        }
    } // class AutoEdifLogicPort
} // namespace Melnotro.WorkspaceManager.DataModel
