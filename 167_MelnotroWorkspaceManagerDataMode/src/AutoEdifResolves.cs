/*
 * Keeps the list of logic names for one Resolves element and exports it as a single group under
 * one node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifResolves : EDIFObject
    {
        public List <AutoEdifNameRef> List_LogicNames { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifResolves(EDIFAutoParser parser) : base(parser)
        {
            // The list starts empty, so an element with no names still exports its node and passes
            // an empty list on.
            List_LogicNames = new List <AutoEdifNameRef>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Resolves";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            Export_ListToTreeView <AutoEdifNameRef>(List_LogicNames, treeView, thisNode, ImageIndex(), "LogicNames");

            return thisNode;
        }

    }
}
