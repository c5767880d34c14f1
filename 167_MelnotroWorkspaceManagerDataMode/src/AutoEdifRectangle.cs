/*
 * Describes a rectangle by two corner points plus optional properties and exports it as a tree
 * subtree.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifRectangle : EDIFObject
    {
        /// <summary>
        /// Corners are AutoEdifPt objects that start null; nothing here orders them or checks that
        /// they differ.
        /// </summary>
        public AutoEdifPt FCorner1 { get; set; }
        public AutoEdifPt FCorner2 { get; set; }

        public List <AutoEdifProperty> List_Propertys { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifRectangle(EDIFAutoParser parser) : base(parser)
        {
            List_Propertys = new List <AutoEdifProperty>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Rectangle";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Each corner shows as its own node with X and Y leaves, captioned "Corner1" or
            // "Corner2" instead of "Pt".
            if (FCorner1 != null)
                FCorner1.Export_ToTreeView(treeView, thisNode, "Corner1");
            if (FCorner2 != null)
                FCorner2.Export_ToTreeView(treeView, thisNode, "Corner2");

            Export_ListToTreeView <AutoEdifProperty>(List_Propertys, treeView, thisNode, ImageIndex(), "Propertys");

            return thisNode;
        }

    }
}
