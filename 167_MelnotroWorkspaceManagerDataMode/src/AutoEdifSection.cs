/*
 * Holds one parsed section, made of a header name plus three lists of child entries (strings,
 * nested sections and instances), and renders it as a subtree. Export_ToTreeView adds a node for
 * this section, then a leaf for the header name, then one group per list in that fixed order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSection : EDIFObject
    {
        public string FHeaderName { get; set; }

        public List<AutoEdifStringArrayEntry> List_OtherStrings { get; set; }
        public List<AutoEdifSection> List_Sections { get; set; }
        public List<AutoEdifInstance> List_Instances { get; set; }

        /// <summary>
        /// All three lists start empty, so the export step can pass them on without null checks.
        /// </summary>
        public AutoEdifSection(EDIFAutoParser parser) : base(parser)
        {
            List_OtherStrings = new List<AutoEdifStringArrayEntry>();
            List_Sections = new List<AutoEdifSection>();
            List_Instances = new List<AutoEdifInstance>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Section";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // A null FHeaderName concatenates as empty text, which gives the caption
            // "HeaderName-".
            AddTreeNode(treeView, node, "HeaderName-" + FHeaderName, 0, this);

            Export_ListToTreeView(List_OtherStrings, treeView, node, ImageIndex(), "OtherStrings");
            Export_ListToTreeView(List_Sections, treeView, node, ImageIndex(), "Sections");
            Export_ListToTreeView(List_Instances, treeView, node, ImageIndex(), "Instances");

            return node;
        }
    }
}
