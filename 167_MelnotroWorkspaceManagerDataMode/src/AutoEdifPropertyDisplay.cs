/*
 * Links a property name to its display settings for one PropertyDisplay element and exports both
 * in a tree view.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPropertyDisplay : EDIFObject
    {
        /// <summary>
        /// FPropertyName stays null until assigned; while it is null, export adds no name node and
        /// only the display list appears.
        /// </summary>
        public AutoEdifNameRef FPropertyName { get; set; }
        public List <AutoEdifDisplay> List_Displays { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPropertyDisplay(EDIFAutoParser parser) : base(parser)
        {
            // The display list is created empty, so export never passes it on as null.
            List_Displays = new List <AutoEdifDisplay>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PropertyDisplay";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FPropertyName != null)
                FPropertyName.Export_ToTreeView(treeView, thisNode, "PropertyName");

            Export_ListToTreeView <AutoEdifDisplay>(List_Displays, treeView, thisNode, ImageIndex(), "Displays");

            return thisNode;
        }

    }
}
