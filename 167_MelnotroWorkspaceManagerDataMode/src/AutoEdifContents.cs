/*
 * Gathers everything a contents block can hold, in one typed list per kind plus an optional
 * bounding box, and mirrors it into a tree view. The kinds range from instances, nets and pages to
 * timing, simulation and user data. The constructor creates all sixteen lists empty and leaves the
 * bounding box null, which is the state Export_ToTreeView expects. The export adds one Contents
 * node, attaches the box only when it is set, then passes each list under that node with a fixed
 * group caption. Data flows one way, from these properties into the tree, and nothing here reads
 * the tree back.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifContents : EDIFObject
{
    public List<AutoEdifInstance> List_Instances { get; set; }
    public List<AutoEdifOffPageConnector> List_OffPageConnectors { get; set; }
    public List<AutoEdifFigure> List_Figures { get; set; }
    public List<AutoEdifSection> List_Sections { get; set; }
    public List<AutoEdifNet> List_Nets { get; set; }
    public List<AutoEdifNetBundle> List_NetBundles { get; set; }
    public List<AutoEdifPage> List_Pages { get; set; }
    public List<AutoEdifCommentGraphics> List_CommentGraphics { get; set; }
    public List<AutoEdifPortImplementation> List_PortImplementations { get; set; }
    public List<AutoEdifTiming> List_Timings { get; set; }
    public List<AutoEdifSimulate> List_Simulates { get; set; }
    public List<AutoEdifWhen> List_Whens { get; set; }
    public List<AutoEdifFollow> List_Follows { get; set; }
    public List<AutoEdifLogicPort> List_LogicPorts { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }
    /// <summary>
    /// Optional; null means no bounding box was read, and the export then adds no BoundingBox
    /// child.
    /// </summary>
    public AutoEdifBoundingBox FBoundingBox { get; set; }

    public AutoEdifContents(EDIFAutoParser parser)
        : base(parser)
    {
        // Every list is created before any export can run, so Export_ToTreeView passes them on
        // without null checks. A list that stays empty still reaches Export_ListToTreeView, and
        // that method decides how the empty case is rendered.
        List_Instances = new List<AutoEdifInstance>();
        List_OffPageConnectors = new List<AutoEdifOffPageConnector>();
        List_Figures = new List<AutoEdifFigure>();
        List_Sections = new List<AutoEdifSection>();
        List_Nets = new List<AutoEdifNet>();
        List_NetBundles = new List<AutoEdifNetBundle>();
        List_Pages = new List<AutoEdifPage>();
        List_CommentGraphics = new List<AutoEdifCommentGraphics>();
        List_PortImplementations = new List<AutoEdifPortImplementation>();
        List_Timings = new List<AutoEdifTiming>();
        List_Simulates = new List<AutoEdifSimulate>();
        List_Whens = new List<AutoEdifWhen>();
        List_Follows = new List<AutoEdifFollow>();
        List_LogicPorts = new List<AutoEdifLogicPort>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
        FBoundingBox = null;
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // An empty string counts the same as null here, so a parent that passes "" also gets the
        // default "Contents" caption.
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Contents";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The calls below run in a fixed sequence: the bounding box first, then the lists in
        // declaration order. A new list needs both a line in the constructor and a call here, or
        // its items are never exported.
        FBoundingBox?.Export_ToTreeView(treeView, newNode, "BoundingBox");
        Export_ListToTreeView<AutoEdifInstance>(List_Instances, treeView, newNode, ImageIndex(), "Instances");
        Export_ListToTreeView<AutoEdifOffPageConnector>(List_OffPageConnectors, treeView, newNode, ImageIndex(), "OffPageConnectors");
        Export_ListToTreeView<AutoEdifFigure>(List_Figures, treeView, newNode, ImageIndex(), "Figures");
        Export_ListToTreeView<AutoEdifSection>(List_Sections, treeView, newNode, ImageIndex(), "Sections");
        Export_ListToTreeView<AutoEdifNet>(List_Nets, treeView, newNode, ImageIndex(), "Nets");
        Export_ListToTreeView<AutoEdifNetBundle>(List_NetBundles, treeView, newNode, ImageIndex(), "NetBundles");
        Export_ListToTreeView<AutoEdifPage>(List_Pages, treeView, newNode, ImageIndex(), "Pages");
        Export_ListToTreeView<AutoEdifCommentGraphics>(List_CommentGraphics, treeView, newNode, ImageIndex(), "CommentGraphics");
        Export_ListToTreeView<AutoEdifPortImplementation>(List_PortImplementations, treeView, newNode, ImageIndex(), "PortImplementations");
        Export_ListToTreeView<AutoEdifTiming>(List_Timings, treeView, newNode, ImageIndex(), "Timings");
        Export_ListToTreeView<AutoEdifSimulate>(List_Simulates, treeView, newNode, ImageIndex(), "Simulates");
        Export_ListToTreeView<AutoEdifWhen>(List_Whens, treeView, newNode, ImageIndex(), "Whens");
        Export_ListToTreeView<AutoEdifFollow>(List_Follows, treeView, newNode, ImageIndex(), "Follows");
        Export_ListToTreeView<AutoEdifLogicPort>(List_LogicPorts, treeView, newNode, ImageIndex(), "LogicPorts");
        Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, newNode, ImageIndex(), "Comments");
        Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, newNode, ImageIndex(), "UserDataItems");
        return newNode;
    }
}// class AutoEdifContents
}
