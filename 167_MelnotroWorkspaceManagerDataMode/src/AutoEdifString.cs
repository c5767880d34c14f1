/*
 * Holds a parsed string element: value entries, string displays and nested strings of this same
 * type. It exports them as three groups under one tree node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifString : EDIFObject
    {
        public List<AutoEdifStringArrayEntry> List_Value { get; set; }

        public List<AutoEdifStringDisplay> List_StringDisplays { get; set; }
        public List<AutoEdifString> List_Strings { get; set; }

        public AutoEdifString(EDIFAutoParser parser) : base(parser)
        {
            // The value list holds AutoEdifStringArrayEntry items, each of which carries one
            // string token.
            List_Value = new List<AutoEdifStringArrayEntry>();

            List_StringDisplays = new List<AutoEdifStringDisplay>();
            // List_Strings holds AutoEdifString items, so a string can contain further strings to
            // any depth the data has.
            List_Strings = new List<AutoEdifString>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "String";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_Value, treeView, node, ImageIndex(), "Value");
            Export_ListToTreeView(List_StringDisplays, treeView, node, ImageIndex(), "StringDisplays");            
            Export_ListToTreeView(List_Strings, treeView, node, ImageIndex(), "Strings");

            return node;
        }
    }
}
