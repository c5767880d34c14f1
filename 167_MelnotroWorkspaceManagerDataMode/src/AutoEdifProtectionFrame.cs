/*
 * Gathers everything a ProtectionFrame element can contain and exports it as a tree subtree. That
 * content is port implementations, figures, instances, comment graphics, three kinds of display
 * settings, properties, comments, user data and an optional bounding box. The constructor creates
 * all ten lists empty and leaves the bounding box null for the parser to fill. Export_ToTreeView
 * adds one node, exports the bounding box first when it is set, then passes each list to the base
 * list exporter in declaration order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifProtectionFrame : EDIFObject
    {
        /// <summary>
        /// The declaration order of these ten lists matches the export order below, so a new list
        /// should be added in both places.
        /// </summary>
        public List <AutoEdifPortImplementation> List_PortImplementations { get; set; }
        public List <AutoEdifFigure> List_Figures { get; set; }
        public List <AutoEdifInstance> List_Instances { get; set; }
        public List <AutoEdifCommentGraphics> List_CommentGraphics { get; set; }
        public List <AutoEdifPropertyDisplay> List_PropertyDisplays { get; set; }
        public List <AutoEdifKeywordDisplay> List_KeywordDisplays { get; set; }
        public List <AutoEdifParameterDisplay> List_ParameterDisplays { get; set; }
        /// <summary>
        /// The name "Propertys" is also the caption passed at export, so a rename here should be
        /// matched there to keep the tree labels the same.
        /// </summary>
        public List <AutoEdifProperty> List_Propertys { get; set; }
        public List <AutoEdifComment> List_Comments { get; set; }
        public List <AutoEdifUserData> List_UserDataItems { get; set; }
        public AutoEdifBoundingBox FBoundingBox { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifProtectionFrame(EDIFAutoParser parser) : base(parser)
        {
            List_PortImplementations = new List <AutoEdifPortImplementation>();
            List_Figures = new List <AutoEdifFigure>();
            List_Instances = new List <AutoEdifInstance>();
            List_CommentGraphics = new List <AutoEdifCommentGraphics>();
            List_PropertyDisplays = new List <AutoEdifPropertyDisplay>();
            List_KeywordDisplays = new List <AutoEdifKeywordDisplay>();
            List_ParameterDisplays = new List <AutoEdifParameterDisplay>();
            List_Propertys = new List <AutoEdifProperty>();
            List_Comments = new List <AutoEdifComment>();
            List_UserDataItems = new List <AutoEdifUserData>();
            // The bounding box is the only single-valued member; it is optional and adds no node
            // while it is null.
            FBoundingBox = null;
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "ProtectionFrame";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The bounding box is exported before any list.
            if (FBoundingBox != null)
                FBoundingBox.Export_ToTreeView(treeView, thisNode, "BoundingBox");

            // Every list is passed even when it is empty, and the order of these calls is the
            // order in which the groups are exported.
            Export_ListToTreeView <AutoEdifPortImplementation>(List_PortImplementations, treeView, thisNode, ImageIndex(), "PortImplementations");
            Export_ListToTreeView <AutoEdifFigure>(List_Figures, treeView, thisNode, ImageIndex(), "Figures");
            Export_ListToTreeView <AutoEdifInstance>(List_Instances, treeView, thisNode, ImageIndex(), "Instances");
            Export_ListToTreeView <AutoEdifCommentGraphics>(List_CommentGraphics, treeView, thisNode, ImageIndex(), "CommentGraphics");
            Export_ListToTreeView <AutoEdifPropertyDisplay>(List_PropertyDisplays, treeView, thisNode, ImageIndex(), "PropertyDisplays");
            Export_ListToTreeView <AutoEdifKeywordDisplay>(List_KeywordDisplays, treeView, thisNode, ImageIndex(), "KeywordDisplays");
            Export_ListToTreeView <AutoEdifParameterDisplay>(List_ParameterDisplays, treeView, thisNode, ImageIndex(), "ParameterDisplays");
            Export_ListToTreeView <AutoEdifProperty>(List_Propertys, treeView, thisNode, ImageIndex(), "Propertys");
            Export_ListToTreeView <AutoEdifComment>(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView <AutoEdifUserData>(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }

    }
}
