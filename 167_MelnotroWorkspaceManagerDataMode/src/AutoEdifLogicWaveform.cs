/*
 * Holds a logic waveform as four independent lists, of logic names, logic lists, logic one-ofs and
 * ignores, and exports them as groups under a single tree node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLogicWaveform : EDIFObject
    {
        #region Properties

        public List<AutoEdifNameRef> List_LogicName { get; set; } = null!;

        public List<AutoEdifLogicList> List_LogicLists { get; set; } = null!;

        public List<AutoEdifLogicOneOf> List_LogicOneOfs { get; set; } = null!;

        public List<AutoEdifIgnore> List_Ignores { get; set; } = null!;

        #endregion

        /// <summary>
        /// Each list is replaced with a fresh empty one here, so the null! initializers never
        /// survive construction and export can pass the lists without checks.
        /// </summary>
        public AutoEdifLogicWaveform(EDIFAutoParser parser) : base(parser)
        {
            List_LogicName = new List<AutoEdifNameRef>();
            List_LogicLists = new List<AutoEdifLogicList>();
            List_LogicOneOfs = new List<AutoEdifLogicOneOf>();
            List_Ignores = new List<AutoEdifIgnore>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicWaveform";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The four lists are separate, so the way names, lists, one-ofs and ignores were
            // interleaved is not kept; each kind is exported as its own group, in this order.
            Export_ListToTreeView(List_LogicName, treeView, childNode, ImageIndex(), "LogicName");
            Export_ListToTreeView(List_LogicLists, treeView, childNode, ImageIndex(), "LogicLists");
            Export_ListToTreeView(List_LogicOneOfs, treeView, childNode, ImageIndex(), "LogicOneOfs");
            Export_ListToTreeView(List_Ignores, treeView, childNode, ImageIndex(), "Ignores");

            return childNode;
        }
    } // class AutoEdifLogicWaveform
} // namespace Melnotro.WorkspaceManager.DataModel
