/*
 * Holds the contents of a page: an optional array-capable name definition, page size and bounding
 * box, and seven lists of instances, nets, net bundles, comment graphics, port implementations,
 * comments and user data. Export turns them into one tree-view branch, writing the three single
 * objects first and the lists after them in a fixed order. The node made for the page is the
 * parent of all of these and is the one returned.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPage : EDIFObject
    {
        public AutoEdifNameDefWithArray FNameDefWithArray { get; set; }
        public List<AutoEdifInstance> List_Instances { get; set; }
        public List<AutoEdifNet> List_Nets { get; set; }
        public List<AutoEdifNetBundle> List_NetBundles { get; set; }
        public List<AutoEdifCommentGraphics> List_CommentGraphics { get; set; }
        public List<AutoEdifPortImplementation> List_PortImplementations { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifPageSize FPageSize { get; set; }
        public AutoEdifBoundingBox FBoundingBox { get; set; }

        public AutoEdifPage(EDIFAutoParser parser) : base(parser)
        {
            // Every list starts empty so items can be appended directly. The size and bounding box
            // are set to null explicitly, the same as their default, and the name definition is
            // left at its default null.
            List_Instances = new List<AutoEdifInstance>();
            List_Nets = new List<AutoEdifNet>();
            List_NetBundles = new List<AutoEdifNetBundle>();
            List_CommentGraphics = new List<AutoEdifCommentGraphics>();
            List_PortImplementations = new List<AutoEdifPortImplementation>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();

            FPageSize = null;
            FBoundingBox = null;
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Page"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FNameDefWithArray != null) { FNameDefWithArray.Export_ToTreeView(treeView, internalTreeNode, "NameDefWithArray"); }
            // The size and bounding box are declared after the lists but exported before them,
            // directly after the name definition. Each is skipped when null.
            if (FPageSize != null) { FPageSize.Export_ToTreeView(treeView, internalTreeNode, "PageSize"); }
            if (FBoundingBox != null) { FBoundingBox.Export_ToTreeView(treeView, internalTreeNode, "BoundingBox"); }
            // The seven lists are exported in declaration order, each under its own caption.
            Export_ListToTreeView<AutoEdifInstance>(List_Instances, treeView, internalTreeNode, ImageIndex(), "Instances");
            Export_ListToTreeView<AutoEdifNet>(List_Nets, treeView, internalTreeNode, ImageIndex(), "Nets");
            Export_ListToTreeView<AutoEdifNetBundle>(List_NetBundles, treeView, internalTreeNode, ImageIndex(), "NetBundles");
            Export_ListToTreeView<AutoEdifCommentGraphics>(List_CommentGraphics, treeView, internalTreeNode, ImageIndex(), "CommentGraphics");
            Export_ListToTreeView<AutoEdifPortImplementation>(List_PortImplementations, treeView, internalTreeNode, ImageIndex(), "PortImplementations");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, internalTreeNode, ImageIndex(), "UserDataItems");

            return internalTreeNode;
        }
    }
}
