/*
 * Holds a parsed simulate block: an optional name plus five lists (port list aliases, wave values,
 * applys, comments and user data). Export_ToTreeView turns it into a subtree by adding this node,
 * then the name when present, then one group per list in the order shown.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSimulate : EDIFObject
    {
        public List<AutoEdifPortListAlias> List_PortListAlias { get; set; }

        public AutoEdifNameDef FSimulateName { get; set; }

        public List<AutoEdifWaveValue> List_WaveValues { get; set; }
        public List<AutoEdifApply> List_Applys { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        /// <summary>
        /// Only the lists are created here. FSimulateName stays null, and the export step handles
        /// that by skipping it.
        /// </summary>
        public AutoEdifSimulate(EDIFAutoParser parser) : base(parser)
        {
            List_PortListAlias = new List<AutoEdifPortListAlias>();

            List_WaveValues = new List<AutoEdifWaveValue>();
            List_Applys = new List<AutoEdifApply>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        /// <summary>
        /// An empty or null forcedCaption falls back to "Simulate". A caller passing, for example,
        /// "Body" gets that caption instead, while the children still use their own fixed captions.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Simulate";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            FSimulateName?.Export_ToTreeView(treeView, node, "SimulateName");

            Export_ListToTreeView(List_PortListAlias, treeView, node, ImageIndex(), "PortListAlias");
            Export_ListToTreeView(List_WaveValues, treeView, node, ImageIndex(), "WaveValues");
            Export_ListToTreeView(List_Applys, treeView, node, ImageIndex(), "Applys");
            Export_ListToTreeView(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");

            return node;
        }
    }
}
