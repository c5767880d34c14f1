/*
 * Ties an optional port reference, an optional name reference with member and an optional connect
 * location to eight lists of figures, instances, display entries, properties, user data and
 * comments. The constructor creates all eight lists empty and explicitly sets only the connect
 * location to null, though the other two single values also start null. Export_ToTreeView adds
 * this node, exports each single value that is present, then each list in declaration order. It
 * returns the node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPortImplementation : EDIFObject
    {
        public AutoEdifPortRef FPortRef { set; get; }
        public AutoEdifNameRefWithMember FNameRefWithMember { set; get; }
        public List<AutoEdifFigure> List_Figures { set; get; }
        public List<AutoEdifInstance> List_Instances { set; get; }
        public List<AutoEdifCommentGraphics> List_CommentGraphics { set; get; }
        public List<AutoEdifPropertyDisplay> List_PropertyDisplays { set; get; }
        public List<AutoEdifKeywordDisplay> List_KeywordDisplays { set; get; }
        public List<AutoEdifProperty> List_Properties { set; get; }
        public List<AutoEdifUserData> List_UserDatas { set; get; }
        public List<AutoEdifComment> List_Comments { set; get; }
        /// <summary>
        /// This member is declared after the lists but exported before them, right after the name
        /// reference. Moving its export line changes the order of the calls made to the tree.
        /// </summary>
        public AutoEdifConnectLocation FConnectLocation { set; get; }
        public AutoEdifPortImplementation(EDIFAutoParser parser) : base(parser)
        {
            List_Figures = new List<AutoEdifFigure>();
            List_Instances = new List<AutoEdifInstance>();
            List_CommentGraphics = new List<AutoEdifCommentGraphics>();
            List_PropertyDisplays = new List<AutoEdifPropertyDisplay>();
            List_KeywordDisplays = new List<AutoEdifKeywordDisplay>();
            List_Properties = new List<AutoEdifProperty>();
            List_UserDatas = new List<AutoEdifUserData>();
            List_Comments = new List<AutoEdifComment>();
            FConnectLocation = null;

        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PortImplementation";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            if (FPortRef != null) FPortRef.Export_ToTreeView(treeView, thisNode, "PortRef");
            // A port reference and a name reference with member may both be set. Each is exported
            // if present, and neither excludes the other here.
            if (FNameRefWithMember != null) FNameRefWithMember.Export_ToTreeView(treeView, thisNode, "NameRefWithMember");
            if (FConnectLocation != null) FConnectLocation.Export_ToTreeView(treeView, thisNode, "ConnectLocation");
            // Lists follow the single values. User data is captioned UserDatas here, rather than
            // UserDataItems as in the port and port bundle classes.
            Export_ListToTreeView(List_Figures, treeView, thisNode, ImageIndex(), "Figures");
            Export_ListToTreeView(List_Instances, treeView, thisNode, ImageIndex(), "Instances");
            Export_ListToTreeView(List_CommentGraphics, treeView, thisNode, ImageIndex(), "CommentGraphics");
            Export_ListToTreeView(List_PropertyDisplays, treeView, thisNode, ImageIndex(), "PropertyDisplays");
            Export_ListToTreeView(List_KeywordDisplays, treeView, thisNode, ImageIndex(), "KeywordDisplays");
            Export_ListToTreeView(List_Properties, treeView, thisNode, ImageIndex(), "Properties");
            Export_ListToTreeView(List_UserDatas, treeView, thisNode, ImageIndex(), "UserDatas");
            Export_ListToTreeView(List_Comments, treeView, thisNode, ImageIndex(), "Comments");

            return thisNode;
        }
    }
}
