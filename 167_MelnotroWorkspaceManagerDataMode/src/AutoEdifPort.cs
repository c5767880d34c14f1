/*
 * Represents a port with a name, eight further single-valued attributes and four lists, and
 * exports them as children of its own tree node. The constructor creates the lists empty and sets
 * the eight attributes to null, while the name also keeps its default null. Export_ToTreeView adds
 * the port node, exports each non-null single value under a fixed caption, then exports each list.
 * It returns the port node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPort : EDIFObject
    {
        public AutoEdifNameDefWithArray FPortName { set; get; }
        public AutoEdifDirection FDirection { set; get; }
        public AutoEdifUnused FUnused { set; get; }
        public AutoEdifDesignator FDesignator { set; get; }
        public AutoEdifDcFanInLoad FDcFanInLoad { set; get; }
        public AutoEdifDcFanOutLoad FDcFanOutLoad { set; get; }
        public AutoEdifDcMaxFanIn FDcMaxFanIn { set; get; }
        public AutoEdifDcMaxFanOut FDcMaxFanOut { set; get; }
        public AutoEdifAcLoad FAcLoad { set; get; }
        public List<AutoEdifPortDelay> List_PortDelays { set; get; }
        public List<AutoEdifProperty> List_Properties { set; get; }
        public List<AutoEdifComment> List_Comments { set; get; }
        public List<AutoEdifUserData> List_UserDataItems { set; get; }
        public AutoEdifPort(EDIFAutoParser parser) : base(parser)
        {
            List_PortDelays = new List<AutoEdifPortDelay>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
            // These assignments match the default value, so any attribute the parser never assigns
            // is later skipped by the null checks in export.
            FDirection = null;
            FUnused = null;
            FDesignator = null;
            FDcFanInLoad = null;
            FDcFanOutLoad = null;
            FDcMaxFanIn = null;
            FDcMaxFanOut = null;
            FAcLoad = null;

        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Port";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // Single values are exported in declaration order, each only when present, and all
            // before any list. A port with only a name and a direction therefore makes just those
            // two calls here.
            if (FPortName != null) FPortName.Export_ToTreeView(treeView, thisNode, "PortName");
            if (FDirection != null) FDirection.Export_ToTreeView(treeView, thisNode, "Direction");
            if (FUnused != null) FUnused.Export_ToTreeView(treeView, thisNode, "Unused");
            if (FDesignator != null) FDesignator.Export_ToTreeView(treeView, thisNode, "Designator");
            if (FDcFanInLoad != null) FDcFanInLoad.Export_ToTreeView(treeView, thisNode, "DcFanInLoad");
            if (FDcFanOutLoad != null) FDcFanOutLoad.Export_ToTreeView(treeView, thisNode, "DcFanOutLoad");
            if (FDcMaxFanIn != null) FDcMaxFanIn.Export_ToTreeView(treeView, thisNode, "DcMaxFanIn");
            if (FDcMaxFanOut != null) FDcMaxFanOut.Export_ToTreeView(treeView, thisNode, "DcMaxFanOut");
            if (FAcLoad != null) FAcLoad.Export_ToTreeView(treeView, thisNode, "AcLoad");
            // Lists are exported even when empty, each with this port's own image index.
            Export_ListToTreeView(List_PortDelays, treeView, thisNode, ImageIndex(), "PortDelays");
            Export_ListToTreeView(List_Properties, treeView, thisNode, ImageIndex(), "Properties");
            Export_ListToTreeView(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }
    }
}
