/*
 * Holds the parsed parts of an interface: four optional single parts (symbol, protection frame,
 * array-related info and designator) and twelve lists of repeated children such as ports, joins,
 * timing and properties. Export_ToTreeView turns it into a subtree. It adds one node for the
 * interface, then a child subtree for each part that is set, and each of those subtrees is built
 * by that part's own Export_ToTreeView.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Collections.Generic;

/// <summary>
/// TAutoEdifInterface
/// </summary>
internal class AutoEdifInterface : EDIFObject
{
    /// <summary>
    /// Every list is created empty in the constructor, so Export can hand each one to
    /// Export_ListToTreeView without a null check.
    /// </summary>
    public List<AutoEdifPort> List_Ports { get; set; }
    public List<AutoEdifPortBundle> List_PortBundles { get; set; }
    public List<AutoEdifParameter> List_Parameters { get; set; }
    public List<AutoEdifJoined> List_Joins { get; set; }
    public List<AutoEdifMustJoin> List_MustJoins { get; set; }
    public List<AutoEdifWeakJoined> List_WeakJoins { get; set; }
    public List<AutoEdifPermutable> List_Permutables { get; set; }
    public List<AutoEdifTiming> List_TimingParameters { get; set; }
    public List<AutoEdifSimulate> List_SimulationParameters { get; set; }
    public List<AutoEdifProperty> List_Properties { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }
    /// <summary>
    /// These are optional single children; null means none was set, and Export then adds no node
    /// for it.
    /// </summary>
    public AutoEdifSymbol? FSymbol { get; set; }
    public AutoEdifProtectionFrame? FProtectionFrame { get; set; }
    public AutoEdifArrayRelatedInfo? FArrayRelatedInfo { get; set; }
    public AutoEdifDesignator? FDesignator { get; set; }

    public AutoEdifInterface(EDIFAutoParser parser)
        : base(parser)
    {
        this.List_Ports = new List<AutoEdifPort>();
        this.List_PortBundles = new List<AutoEdifPortBundle>();
        this.List_Parameters = new List<AutoEdifParameter>();
        this.List_Joins = new List<AutoEdifJoined>();
        this.List_MustJoins = new List<AutoEdifMustJoin>();
        this.List_WeakJoins = new List<AutoEdifWeakJoined>();
        this.List_Permutables = new List<AutoEdifPermutable>();
        this.List_TimingParameters = new List<AutoEdifTiming>();
        this.List_SimulationParameters = new List<AutoEdifSimulate>();
        this.List_Properties = new List<AutoEdifProperty>();
        this.List_Comments = new List<AutoEdifComment>();
        this.List_UserDataItems = new List<AutoEdifUserData>();
        // The optional parts are set to null explicitly, which is also their default, so a new
        // interface reaches Export with only its lists to pass on.
        this.FSymbol = null;
        this.FProtectionFrame = null;
        this.FArrayRelatedInfo = null;
        this.FDesignator = null;
    }
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        // An empty or null caption falls back to Interface. A parent can pass its own caption,
        // such as the field name, to label this node by the role it plays there.
        if (String.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Interface";
        // The new node is the parent of every child added below, so all parts appear nested under
        // the interface node.
        var result = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // Single parts are exported first in this fixed order, then the lists, and this fixes the
        // order of the siblings under the node.
        this.FSymbol?.Export_ToTreeView(treeView, result, "Symbol");
        this.FProtectionFrame?.Export_ToTreeView(treeView, result, "ProtectionFrame");
        this.FArrayRelatedInfo?.Export_ToTreeView(treeView, result, "ArrayRelatedInfo");
        this.FDesignator?.Export_ToTreeView(treeView, result, "Designator");
        Export_ListToTreeView( this.List_Ports, treeView, result, ImageIndex(), "Ports");
        Export_ListToTreeView( this.List_PortBundles, treeView, result, ImageIndex(), "PortBundles");
        Export_ListToTreeView( this.List_Parameters, treeView, result, ImageIndex(), "Parameters");
        Export_ListToTreeView( this.List_Joins, treeView, result, ImageIndex(), "Joins");
        Export_ListToTreeView( this.List_MustJoins, treeView, result, ImageIndex(), "MustJoins");
        Export_ListToTreeView( this.List_WeakJoins, treeView, result, ImageIndex(), "WeakJoins");
        Export_ListToTreeView( this.List_Permutables, treeView, result, ImageIndex(), "Permutables");
        Export_ListToTreeView( this.List_TimingParameters, treeView, result, ImageIndex(), "TimingParamters");
        Export_ListToTreeView( this.List_SimulationParameters, treeView, result, ImageIndex(), "SimulationParameters");
        Export_ListToTreeView( this.List_Properties, treeView, result, ImageIndex(), "Properties");
        Export_ListToTreeView( this.List_Comments, treeView, result, ImageIndex(), "Comments");
        Export_ListToTreeView( this.List_UserDataItems, treeView, result, ImageIndex(), "UserDataItems");
        return result;
    }
}
