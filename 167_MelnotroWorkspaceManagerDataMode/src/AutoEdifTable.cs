/*
 * Holds a parsed table as a list of entries and a list of table defaults. It exports them as two
 * groups, Entrys then TableDefaults, under one tree node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifTable : EDIFObject
    {
        public List<AutoEdifEntry> List_Entrys { get; set; }
        /// <summary>
        /// Each AutoEdifTableDefault may itself hold an AutoEdifTable in FTable, so tables and
        /// defaults can nest within one another.
        /// </summary>
        public List<AutoEdifTableDefault> List_TableDefaults { get; set; }

        public AutoEdifTable(EDIFAutoParser parser) : base(parser)
        {
            List_Entrys = new List<AutoEdifEntry>();
            List_TableDefaults = new List<AutoEdifTableDefault>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Table";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_Entrys, treeView, node, ImageIndex(), "Entrys");
            Export_ListToTreeView(List_TableDefaults, treeView, node, ImageIndex(), "TableDefaults");

            return node;
        }
    }
}
