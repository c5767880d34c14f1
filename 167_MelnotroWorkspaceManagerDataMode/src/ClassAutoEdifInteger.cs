/*
 * Defines an integer value with its array entries, display settings and nested integers, plus the
 * two leaf-holding types it lists. AutoEdifInteger exports three lists under one Integer node.
 * Entries and displays each add a text leaf carrying their number, and nested integers are of the
 * same class, so integers inside integers become nested Integer subtrees.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifInteger
/// </summary>
internal class AutoEdifInteger : EDIFObject
{
    /// <summary>
    /// Each entry holds one integer token; the list may hold several entries.
    /// </summary>
    public List<AutoEdifIntegerArrayEntry> List_Value { get; set; }
    public List<AutoEdifIntegerDisplay> List_IntegerDisplays { get; set; }
    /// <summary>
    /// This list holds integers of this same class, so an integer can contain integers to any
    /// depth.
    /// </summary>
    public List<AutoEdifInteger> List_Integers { get; set; }

    public AutoEdifInteger(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Value = new List<AutoEdifIntegerArrayEntry>();
        this.List_IntegerDisplays = new List<AutoEdifIntegerDisplay>();
        this.List_Integers = new List<AutoEdifInteger>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Integer";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        Export_ListToTreeView( this.List_Value, treeView, result, ImageIndex(), "Value");
        Export_ListToTreeView( this.List_IntegerDisplays, treeView, result, ImageIndex(), "IntegerDisplays");
        Export_ListToTreeView( this.List_Integers, treeView, result, ImageIndex(), "Integers");
        return result;
    }
}

/// <summary>
/// TAutoEdifIntegerArrayEntry
/// </summary>
internal class AutoEdifIntegerArrayEntry : EDIFObject
{
    public int FIntegerToken { get; set; }

    public AutoEdifIntegerArrayEntry(EDIFAutoParser parser)
        : base(parser)
    {
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "IntegerArrayEntry";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The token is formatted into the leaf caption: 42 gives IntegerToken-42, and an unset
        // token gives IntegerToken-0. The leaf uses image 0 and is given this, like the parent
        // node.
        AddTreeNode(treeView, result, "IntegerToken-" + this.FIntegerToken.ToString(), (0), this);
        return result;
    }
}

/// <summary>
/// TAutoEdifIntegerDisplay
/// </summary>
internal class AutoEdifIntegerDisplay : EDIFObject
{
    public int FValue { get; set; }
    public List<AutoEdifDisplay> List_Displays { get; set; }

    public AutoEdifIntegerDisplay(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Displays = new List<AutoEdifDisplay>();
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "IntegerDisplay";
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The value leaf is added before the Displays list, so it is the first child; a value of 7
        // shows as Value-7.
        AddTreeNode(treeView, result, "Value-" + this.FValue.ToString(), (0), this);
        Export_ListToTreeView( this.List_Displays, treeView, result, ImageIndex(), "Displays");
        return result;
    }
}
