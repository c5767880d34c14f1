/*
 * Holds one Property element and exports it as a tree subtree: its name, typed value, optional
 * owner and unit, and any nested properties and comments. The constructor creates both lists
 * empty, and the other members are assigned from outside.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifProperty : EDIFObject
    {
        public AutoEdifNameDef FPropertyName { get; set; }
        public AutoEdifTypedValue FTypedValue { get; set; }

        /// <summary>
        /// The list holds the class's own type, so properties nest to whatever depth the parser
        /// built, and export follows them level by level.
        /// </summary>
        public List <AutoEdifProperty> List_Properties { get; set; }
        public List <AutoEdifComment> List_Comments { get; set; }
        public AutoEdifOwner FOwner { get; set; }
        public AutoEdifUnit FUnit { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifProperty(EDIFAutoParser parser) : base(parser)
        {
            List_Properties = new List <AutoEdifProperty>();
            List_Comments = new List <AutoEdifComment>();
            // FOwner and FUnit are optional; export skips them while they stay null.
            FOwner = null;
            FUnit = null;
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Property";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FPropertyName != null)
                FPropertyName.Export_ToTreeView(treeView, thisNode, "PropertyName");
            if (FTypedValue != null)
                FTypedValue.Export_ToTreeView(treeView, thisNode, "TypedValue");
            if (FOwner != null)
                FOwner.Export_ToTreeView(treeView, thisNode, "Owner");
            if (FUnit != null)
                FUnit.Export_ToTreeView(treeView, thisNode, "Unit");

            // Nested properties are exported after all single children and before the comments.
            Export_ListToTreeView <AutoEdifProperty>(List_Properties, treeView, thisNode, ImageIndex(), "Properties");
            Export_ListToTreeView <AutoEdifComment>(List_Comments, treeView, thisNode, ImageIndex(), "Comments");

            return thisNode;
        }

    }
}
