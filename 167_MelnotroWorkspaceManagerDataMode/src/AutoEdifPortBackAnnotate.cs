/*
 * Collects data tied to one optional port reference, plus nine lists of designators, delays, load
 * and fan values, properties and comments. The constructor creates all nine lists empty and leaves
 * only the port reference null until it is set. Export_ToTreeView adds this node, exports the port
 * reference if present, then walks the nine lists in declaration order under fixed captions.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPortBackAnnotate : EDIFObject
    {
        /// <summary>
        /// Unlike in the port class, designators and load values are lists here, so several of each
        /// can be held.
        /// </summary>
        public AutoEdifPortRef FPortRef { set; get; }
        public List<AutoEdifDesignator> List_Designators { set; get; }
        public List<AutoEdifPortDelay> List_PortDelays { set; get; }
        public List<AutoEdifDcFanInLoad> List_DcFanInLoads { set; get; }
        public List<AutoEdifDcFanOutLoad> List_DcFanOutLoads { set; get; }
        public List<AutoEdifDcMaxFanIn> List_DcMaxFanIns { set; get; }
        public List<AutoEdifDcMaxFanOut> List_DcMaxFanOuts { set; get; }
        public List<AutoEdifAcLoad> List_AcLoads { set; get; }
        public List<AutoEdifProperty> List_Properties { set; get; }
        public List<AutoEdifComment> List_Comments { set; get; }
        public AutoEdifPortBackAnnotate(EDIFAutoParser parser) : base(parser)
        {
            List_Designators = new List<AutoEdifDesignator>();
            List_PortDelays = new List<AutoEdifPortDelay>();
            List_DcFanInLoads = new List<AutoEdifDcFanInLoad>();
            List_DcFanOutLoads = new List<AutoEdifDcFanOutLoad>();
            List_DcMaxFanIns = new List<AutoEdifDcMaxFanIn>();
            List_DcMaxFanOuts = new List<AutoEdifDcMaxFanOut>();
            List_AcLoads = new List<AutoEdifAcLoad>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PortBackAnnotate";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // The port reference is exported ahead of the lists and is skipped when null.
            if (FPortRef != null) FPortRef.Export_ToTreeView(treeView, thisNode, "PortRef");
            // Each list call passes this object's image index and a plural caption. This class has
            // no user data list, unlike the port and port bundle classes.
            Export_ListToTreeView(List_Designators, treeView, thisNode, ImageIndex(), "Designators");
            Export_ListToTreeView(List_PortDelays, treeView, thisNode, ImageIndex(), "PortDelays");
            Export_ListToTreeView(List_DcFanInLoads, treeView, thisNode, ImageIndex(), "DcFanInLoads");
            Export_ListToTreeView(List_DcFanOutLoads, treeView, thisNode, ImageIndex(), "DcFanOutLoads");
            Export_ListToTreeView(List_DcMaxFanIns, treeView, thisNode, ImageIndex(), "DcMaxFanIns");
            Export_ListToTreeView(List_DcMaxFanOuts, treeView, thisNode, ImageIndex(), "DcMaxFanOuts");
            Export_ListToTreeView(List_AcLoads, treeView, thisNode, ImageIndex(), "AcLoads");
            Export_ListToTreeView(List_Properties, treeView, thisNode, ImageIndex(), "Properties");
            Export_ListToTreeView(List_Comments, treeView, thisNode, ImageIndex(), "Comments");

            return thisNode;
        }
    }
}
