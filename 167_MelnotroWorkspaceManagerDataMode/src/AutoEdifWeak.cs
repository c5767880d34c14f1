/*
 * Builds a tree-view display for four parsed constructs: weak, weakJoined, when and written. Each
 * is an EDIFObject whose base constructor records where the object starts in the parser's input.
 * Each constructor creates its lists empty, so the lists are filled only after construction.
 * Export_ToTreeView adds one node for the object, captioned by the caller or by a fixed default.
 * It then hangs the single children beneath that node under fixed captions, and puts each
 * non-empty list under its own grouping node, in the order the calls appear.
 */
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifWeak : EDIFObject
{
    /// <summary>
    /// Optional child. While it is null, the export adds no LogicName node.
    /// </summary>
    public AutoEdifNameRef? FLogicName { get; set; }

    public AutoEdifWeak(EDIFAutoParser parser) : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // An empty or null caption selects the default. Export_ListToTreeView always passes an
        // empty string for list items, so a Weak inside a list shows as "Weak".
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Weak";

        Rt_TreeListAdapter.ITreeNode result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

        // The LogicName node is created under this object's own node, not under the caller's
        // parent.
        FLogicName?.Export_ToTreeView(treeView, result, "LogicName");
        return result;
    }
}

internal class AutoEdifWeakJoined : EDIFObject
{
    /// <summary>
    /// The constructor creates all three lists, so the export walks them without null checks.
    /// </summary>
    public List<AutoEdifPortRef> List_PortRefs { get; set; }
    public List<AutoEdifPortList> List_PortLists { get; set; }
    public List<AutoEdifJoined> List_Joineds { get; set; }

    public AutoEdifWeakJoined(EDIFAutoParser parser) : base(parser)
    {
        // The lists start empty. An empty list produces no grouping node, so a freshly built
        // object exports as a bare "WeakJoined" node.
        List_PortRefs = new List<AutoEdifPortRef>();
        List_PortLists = new List<AutoEdifPortList>();
        List_Joineds = new List<AutoEdifJoined>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "WeakJoined";

        Rt_TreeListAdapter.ITreeNode result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

        // Group nodes appear in this fixed order, each only if its list has items. Every group
        // node uses this object's image index.
        Export_ListToTreeView(List_PortRefs, treeView, result, ImageIndex(), "PortRefs");
        Export_ListToTreeView(List_PortLists, treeView, result, ImageIndex(), "PortLists");
        Export_ListToTreeView(List_Joineds, treeView, result, ImageIndex(), "Joineds");

        return result;
    }
}

internal class AutoEdifWhen : EDIFObject
{
    /// <summary>
    /// Optional trigger. When present, it is drawn first, ahead of every list group.
    /// </summary>
    public AutoEdifTrigger? FTrigger { get; set; }
    public List<AutoEdifAfter> List_Afters { get; set; }
    public List<AutoEdifFollow> List_Follows { get; set; }
    public List<AutoEdifLogicAssign> List_LogicAssigns { get; set; }
    public List<AutoEdifMaintain> List_Maintains { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }

    public AutoEdifWhen(EDIFAutoParser parser) : base(parser)
    {
        // The six lists start empty, so a When with only a trigger exports as one node with a
        // single "Trigger" child.
        List_Afters = new List<AutoEdifAfter>();
        List_Follows = new List<AutoEdifFollow>();
        List_LogicAssigns = new List<AutoEdifLogicAssign>();
        List_Maintains = new List<AutoEdifMaintain>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "When";

        Rt_TreeListAdapter.ITreeNode result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

        FTrigger?.Export_ToTreeView(treeView, result, "Trigger");
        Export_ListToTreeView(List_Afters, treeView, result, ImageIndex(), "Afters");
        Export_ListToTreeView(List_Follows, treeView, result, ImageIndex(), "Follows");
        Export_ListToTreeView(List_LogicAssigns, treeView, result, ImageIndex(), "LogicAssigns");
        Export_ListToTreeView(List_Maintains, treeView, result, ImageIndex(), "Maintains");
        Export_ListToTreeView(List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");

        return result;
    }
}

internal class AutoEdifWritten : EDIFObject
{
    /// <summary>
    /// Optional timestamp. The export skips it while it is null.
    /// </summary>
    public AutoEdifTimeStamp? FTimeStamp { get; set; }
    public List<AutoEdifProperty> List_Properties { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }

    public AutoEdifAuthor? FAuthor { get; set; }
    public AutoEdifProgram? FProgram { get; set; }
    public AutoEdifDataOrigin? FDataOrigin { get; set; }

    public AutoEdifWritten(EDIFAutoParser parser) : base(parser)
    {
        List_Properties = new List<AutoEdifProperty>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();

        // The three optional children start null. Each is drawn only once something assigns it.
        FAuthor = null;
        FProgram = null;
        FDataOrigin = null;
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Written";

        Rt_TreeListAdapter.ITreeNode result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

        // Drawing order differs from declaration order: the four optional children come first,
        // then the three list groups, whichever are non-empty.
        FTimeStamp?.Export_ToTreeView(treeView, result, "TimeStamp");
        FAuthor?.Export_ToTreeView(treeView, result, "Author");
        FProgram?.Export_ToTreeView(treeView, result, "Program");
        FDataOrigin?.Export_ToTreeView(treeView, result, "DataOrigin");

        Export_ListToTreeView(List_Properties, treeView, result, ImageIndex(), "Properties");
        Export_ListToTreeView(List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView(List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");

        return result;
    }
}
