/*
 * Holds the parsed contents of one PortInstance element and renders them as a subtree of a tree
 * view. The constructor hands the parser to the EDIFObject base and sets only empty lists and
 * nulls, so every member is filled from outside. Export_ToTreeView adds one node for this object
 * and exports each non-null single child under it with a fixed caption. It then passes the four
 * lists to the base list exporter and returns the new node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPortInstance : EDIFObject
    {
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        public List <AutoEdifPortDelay> List_PortDelays { get; set; }

        public List <AutoEdifProperty> List_Properties { get; set; }
        public List <AutoEdifComment> List_Comments { get; set; }
        public List <AutoEdifUserData> List_UserDataItems { get; set; }
        public AutoEdifUnused FUnused { get; set; }
        public AutoEdifDesignator FDesignator { get; set; }
        public AutoEdifDcFanInLoad FDcFanInLoad { get; set; }
        public AutoEdifDcFanOutLoad FDcFanOutLoad { get; set; }
        public AutoEdifDcMaxFanIn FDcMaxFanIn { get; set; }
        public AutoEdifDcMaxFanOut FDcMaxFanOut { get; set; }
        public AutoEdifAcLoad FAcLoad { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPortInstance(EDIFAutoParser parser) : base(parser)
        {
            // All four lists start empty rather than null, so Export_ToTreeView can pass them on
            // without a null check and a parser can add to them straight away.
            List_PortDelays = new List <AutoEdifPortDelay>();
            List_Properties = new List <AutoEdifProperty>();
            List_Comments = new List <AutoEdifComment>();
            List_UserDataItems = new List <AutoEdifUserData>();
            // The optional single children start as null, and each one is exported only once it
            // has been set.
            FUnused = null;
            FDesignator = null;
            FDcFanInLoad = null;
            FDcFanOutLoad = null;
            FDcMaxFanIn = null;
            FDcMaxFanOut = null;
            FAcLoad = null;
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // Parent objects pass a role caption; when the caption is null or empty,
            // "PortInstance" is used instead.
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PortInstance";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Single children are exported before the lists, and each null one is skipped, so an
            // element with no designator entry adds no node for it.
            if (FPortRef != null)
                FPortRef.Export_ToTreeView(treeView, thisNode, "PortRef");
            if (FNameRefWithMember != null)
                FNameRefWithMember.Export_ToTreeView(treeView, thisNode, "NameRefWithMember");
            if (FUnused != null)
                FUnused.Export_ToTreeView(treeView, thisNode, "Unused");
            if (FDesignator != null)
                FDesignator.Export_ToTreeView(treeView, thisNode, "Designator");
            if (FDcFanInLoad != null)
                FDcFanInLoad.Export_ToTreeView(treeView, thisNode, "DcFanInLoad");
            if (FDcFanOutLoad != null)
                FDcFanOutLoad.Export_ToTreeView(treeView, thisNode, "DcFanOutLoad");
            if (FDcMaxFanIn != null)
                FDcMaxFanIn.Export_ToTreeView(treeView, thisNode, "DcMaxFanIn");
            if (FDcMaxFanOut != null)
                FDcMaxFanOut.Export_ToTreeView(treeView, thisNode, "DcMaxFanOut");
            if (FAcLoad != null)
                FAcLoad.Export_ToTreeView(treeView, thisNode, "AcLoad");

            // Lists are passed even when they are empty, and the base Export_ListToTreeView
            // decides what an empty list produces.
            Export_ListToTreeView <AutoEdifPortDelay>(List_PortDelays, treeView, thisNode, ImageIndex(), "PortDelays");
            Export_ListToTreeView <AutoEdifProperty>(List_Properties, treeView, thisNode, ImageIndex(), "Properties");
            Export_ListToTreeView <AutoEdifComment>(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView <AutoEdifUserData>(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            // The parent exporters shown here ignore this return value.
            return thisNode;
        }

    }
}
