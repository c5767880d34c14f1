/*
 * Defines four related instance types: a back-annotation entry, an instance group, an instance map
 * and an instance reference. Each holds parsed parts and exports itself as a tree node whose
 * children come from each part's own Export_ToTreeView. References nest: a map lists references
 * and groups, a group lists references, and a reference may hold another reference. A structure of
 * these objects therefore becomes a tree of nodes with the same shape.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifInstanceBackAnnotate
/// </summary>
internal class AutoEdifInstanceBackAnnotate : EDIFObject
{
    /// <summary>
    /// This is an optional instance reference; Export skips it when it is null.
    /// </summary>
    public AutoEdifInstanceRef? FInstanceRef { get; set; }
    public List<AutoEdifTiming> List_Timings { get; set; }
    public List<AutoEdifProperty> List_Properties { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public AutoEdifDesignator? FDesignator { get; set; }

    /// <summary>
    /// The three lists start empty and the designator starts null; FInstanceRef keeps its default
    /// null.
    /// </summary>
    public AutoEdifInstanceBackAnnotate(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Timings = new List<AutoEdifTiming>();
        this.List_Properties = new List<AutoEdifProperty>();
        this.List_Comments = new List<AutoEdifComment>();
        this.FDesignator = null;
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "InstanceBackAnnotate";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // Single parts come first, the designator after the reference, then timings, properties
        // and comments in that order.
        this.FInstanceRef?.Export_ToTreeView(treeView, result, "InstanceRef");
        this.FDesignator?.Export_ToTreeView(treeView, result, "Designator");
        Export_ListToTreeView( this.List_Timings, treeView, result, ImageIndex(), "Timings");
        Export_ListToTreeView( this.List_Properties, treeView, result, ImageIndex(), "Properties");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        return result;
    }
}

/// <summary>
/// TAutoEdifInstanceGroup
/// </summary>
internal class AutoEdifInstanceGroup : EDIFObject
{
    /// <summary>
    /// This list is the group's only content; each reference in it is an AutoEdifInstanceRef.
    /// </summary>
    public List<AutoEdifInstanceRef> List_InstanceRefs { get; set; }

    public AutoEdifInstanceGroup(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_InstanceRefs = new List<AutoEdifInstanceRef>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "InstanceGroup";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView( this.List_InstanceRefs, treeView, result, ImageIndex(), "InstanceRefs");
        return result;
    }
}

/// <summary>
/// TAutoEdifInstanceMap
/// </summary>
internal class AutoEdifInstanceMap : EDIFObject
{
    /// <summary>
    /// A map holds references both directly and through groups; both lists are exported, with
    /// direct references first.
    /// </summary>
    public List<AutoEdifInstanceRef> List_InstanceRefs { get; set; }
    public List<AutoEdifInstanceGroup> List_InstanceGroups { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }

    public AutoEdifInstanceMap(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_InstanceRefs = new List<AutoEdifInstanceRef>();
        this.List_InstanceGroups = new List<AutoEdifInstanceGroup>();
        this.List_Comments = new List<AutoEdifComment>();
        this.List_UserDataItems = new List<AutoEdifUserData>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "InstanceMap";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView( this.List_InstanceRefs, treeView, result, ImageIndex(), "InstanceRefs");
        Export_ListToTreeView( this.List_InstanceGroups, treeView, result, ImageIndex(), "InstanceGroups");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView( this.List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");
        return result;
    }
}

/// <summary>
/// TAutoEdifInstanceRef
/// </summary>
internal class AutoEdifInstanceRef : EDIFObject
{
    /// <summary>
    /// A reference names an instance and may carry a nested reference and a view reference; all
    /// three are optional.
    /// </summary>
    public AutoEdifNameRefWithMember? FInstanceName { get; set; }
    public AutoEdifInstanceRef? FInstanceRef { get; set; }
    public AutoEdifViewRef? FViewRef { get; set; }

    public AutoEdifInstanceRef(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // Callers in this file, such as AutoEdifInstanceBackAnnotate, pass the caption
        // InstanceRef; an empty caption gives the same text.
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "InstanceRef";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        this.FInstanceName?.Export_ToTreeView(treeView, result, "InstanceName");
        // This call recurses through FInstanceRef: each nested reference adds one more InstanceRef
        // level, and the chain ends at the first reference whose FInstanceRef is null. For
        // example, a reference holding a reference that holds none gives two InstanceRef nodes,
        // with the inner one captioned by the outer call.
        this.FInstanceRef?.Export_ToTreeView(treeView, result, "InstanceRef");
        this.FViewRef?.Export_ToTreeView(treeView, result, "ViewRef");
        return result;
    }
}
