/*
 * Represents a number as lists of scaled integers, number displays and further numbers of the same
 * type, and exports these three lists under one tree-view node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNumber : EDIFObject
    {
        public List<AutoEdifScaledInteger> List_ScaledIntegers { get; set; }
        public List<AutoEdifNumberDisplay> List_NumberDisplays { get; set; }
        /// <summary>
        /// Because this list holds the same type, numbers can nest to any depth. The nested list is
        /// exported under its own caption like the other two.
        /// </summary>
        public List<AutoEdifNumber> List_Numbers { get; set; }

        public AutoEdifNumber(EDIFAutoParser parser) : base(parser)
        {
            List_ScaledIntegers = new List<AutoEdifScaledInteger>();
            List_NumberDisplays = new List<AutoEdifNumberDisplay>();
            List_Numbers = new List<AutoEdifNumber>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Number"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The three lists are exported in declaration order under the node made above, each
            // with its own group caption.
            Export_ListToTreeView<AutoEdifScaledInteger>(List_ScaledIntegers, treeView, internalTreeNode, ImageIndex(), "ScaledIntegers");
            Export_ListToTreeView<AutoEdifNumberDisplay>(List_NumberDisplays, treeView, internalTreeNode, ImageIndex(), "NumberDisplays");
            Export_ListToTreeView<AutoEdifNumber>(List_Numbers, treeView, internalTreeNode, ImageIndex(), "Numbers");

            return internalTreeNode;
        }
    }
}
