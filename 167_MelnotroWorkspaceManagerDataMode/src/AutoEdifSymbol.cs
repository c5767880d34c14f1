/*
 * Holds a parsed symbol: an optional page size and bounding box plus eleven lists of contents,
 * such as port implementations, figures, instances, display entries, properties, comments and user
 * data. Export_ToTreeView adds one node for the symbol, then the page size and bounding box when
 * set, then one group per list in the order the properties are declared. The returned node lets
 * the caller nest the whole subtree.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSymbol : EDIFObject
    {
        public List<AutoEdifPortImplementation> List_PortImplementations { get; set; }
        public List<AutoEdifFigure> List_Figures { get; set; }
        public List<AutoEdifInstance> List_Instances { get; set; }
        public List<AutoEdifCommentGraphics> List_CommentGraphics { get; set; }
        public List<AutoEdifAnnotate> List_Annotates { get; set; }
        public List<AutoEdifPropertyDisplay> List_PropertyDisplays { get; set; }
        public List<AutoEdifKeywordDisplay> List_KeywordDisplays { get; set; }
        public List<AutoEdifParameterDisplay> List_ParameterDisplays { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifPageSize FPageSize { get; set; }
        public AutoEdifBoundingBox FBoundingBox { get; set; }

        /// <summary>
        /// Every list is created empty, so the export can pass each one on without a null check.
        /// </summary>
        public AutoEdifSymbol(EDIFAutoParser parser) : base(parser)
        {
            List_PortImplementations = new List<AutoEdifPortImplementation>();
            List_Figures = new List<AutoEdifFigure>();
            List_Instances = new List<AutoEdifInstance>();
            List_CommentGraphics = new List<AutoEdifCommentGraphics>();
            List_Annotates = new List<AutoEdifAnnotate>();
            List_PropertyDisplays = new List<AutoEdifPropertyDisplay>();
            List_KeywordDisplays = new List<AutoEdifKeywordDisplay>();
            List_ParameterDisplays = new List<AutoEdifParameterDisplay>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();

            // These explicit nulls repeat the default value. Until the two parts are assigned, the
            // null-conditional calls in Export_ToTreeView add no PageSize or BoundingBox child.
            FPageSize = null;
            FBoundingBox = null;
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Symbol";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Page size and bounding box are added before any list group, so they appear as the
            // first children of the symbol node.
            FPageSize?.Export_ToTreeView(treeView, node, "PageSize");
            FBoundingBox?.Export_ToTreeView(treeView, node, "BoundingBox");

            // Captions are literal strings, separate from the property names, so renaming a
            // property leaves the shown caption unchanged.
            Export_ListToTreeView(List_PortImplementations, treeView, node, ImageIndex(), "PortImplementations");
            Export_ListToTreeView(List_Figures, treeView, node, ImageIndex(), "Figures");
            // List_Instances holds the same AutoEdifInstance type that AutoEdifSection lists, and
            // exports it under the same "Instances" caption.
            Export_ListToTreeView(List_Instances, treeView, node, ImageIndex(), "Instances");
            Export_ListToTreeView(List_CommentGraphics, treeView, node, ImageIndex(), "CommentGraphics");
            Export_ListToTreeView(List_Annotates, treeView, node, ImageIndex(), "Annotates");
            Export_ListToTreeView(List_PropertyDisplays, treeView, node, ImageIndex(), "PropertyDisplays");
            Export_ListToTreeView(List_KeywordDisplays, treeView, node, ImageIndex(), "KeywordDisplays");
            Export_ListToTreeView(List_ParameterDisplays, treeView, node, ImageIndex(), "ParameterDisplays");
            Export_ListToTreeView(List_Properties, treeView, node, ImageIndex(), "Properties");
            Export_ListToTreeView(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");

            return node;
        }
    }
}
