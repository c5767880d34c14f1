using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The lists start empty and every single-valued part starts null. The parser fills only those
    /// present in the source.
    /// </summary>
    internal class AutoEdifLogicValue : EDIFObject
    {
        #region Properties

        public AutoEdifNameDef? FNameDef { get; set; } = null;

        public List<AutoEdifResolves> List_Resolves { get; set; } = null!;

        public List<AutoEdifProperty> List_Properties { get; set; } = null!;

        public List<AutoEdifComment> List_Comments { get; set; } = null!;

        public List<AutoEdifUserData> List_UserDataItems { get; set; } = null!;

        public AutoEdifVoltageMap? FVoltageMap { get; set; } = null;

        public AutoEdifCurrentMap? FCurrentMap { get; set; } = null;

        public AutoEdifBooleanMap? FBooleanMap { get; set; } = null;

        public AutoEdifCompound? FCompound { get; set; } = null;

        /// <summary>
        /// <c>(weak &lt;resolve_virtual&gt; &lt;resolve_uninitialized&gt; &lt;default_event&gt; <i>dominates</i> <i>char_delimiter</i>)</c>
        /// or <c>(weak <i>dominates</i>)</c>
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// Weak logic represents a state that a signaling may obtain when there is no other driving source affecting the signal.
        /// </p>
        /// </summary>
        public AutoEdifWeak? FWeak { get; set; } = null;

        /// <summary>
        /// <c>(strong &lt;resolve_virtual&gt; &lt;resolve_uninitialized&gt; &lt;default_event&gt; <i>dominates</i> <i>char_delimiter</i>)</c>
        /// or (strong <i>dominates</i>)
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// Strong logic are those states which override other logic.
        /// </p>
        /// </summary>
        public AutoEdifStrong? FStrong { get; set; } = null;

        public AutoEdifDominates? FDominates { get; set; } = null;

        public AutoEdifLogicMapOutput? FLogicMapOutput { get; set; } = null;

        public AutoEdifLogicMapInput? FLogicMapInput { get; set; } = null;

        /// <summary>
        /// <c>(isolated &lt;resolve_virtual&gt; &lt;resolve_uninitialized&gt; &lt;default_event&gt; <i>dominates</i>)</c>
        /// or <c>(isolated <i>dominates</i>)</c>
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// Isolated describes a state during which a signal is electrically isolated from other signals that are attached to it.
        /// </p>
        /// </summary>
        public AutoEdifIsolated? FIsolated { get; set; } = null;

        #endregion

        public AutoEdifLogicValue(EDIFAutoParser parser) : base(parser)
        {
            List_Resolves = new List<AutoEdifResolves>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
            // These repeat the null initialisers on the properties. Removing them does not change
            // behaviour.
            FVoltageMap = null;
            FCurrentMap = null;
            FBooleanMap = null;
            FCompound = null;
            FWeak = null;
            FStrong = null;
            FDominates = null;
            FLogicMapOutput = null;
            FLogicMapInput = null;
            FIsolated = null;
        }

        /// <summary>
        /// Single-valued parts are exported before all lists. The tree order therefore follows this
        /// method, not the order in the source.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicValue";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameDef?.Export_ToTreeView(treeView, childNode, "NameDef");
            FVoltageMap?.Export_ToTreeView(treeView, childNode, "VoltageMap");
            FCurrentMap?.Export_ToTreeView(treeView, childNode, "CurrentMap");
            FBooleanMap?.Export_ToTreeView(treeView, childNode, "BooleanMap");
            FCompound?.Export_ToTreeView(treeView, childNode, "Compound");
            FWeak?.Export_ToTreeView(treeView, childNode, "Weak");
            FStrong?.Export_ToTreeView(treeView, childNode, "Strong");
            FDominates?.Export_ToTreeView(treeView, childNode, "Dominates");
            FLogicMapOutput?.Export_ToTreeView(treeView, childNode, "LogicMapOutput");
            FLogicMapInput?.Export_ToTreeView(treeView, childNode, "LogicMapInput");
            FIsolated?.Export_ToTreeView(treeView, childNode, "Isolated");
            // Lists come last, in this order: resolves, properties, comments, user data. Empty
            // lists are still passed to the helper.
            Export_ListToTreeView(List_Resolves, treeView, childNode, ImageIndex(), "Resolves");
            Export_ListToTreeView(List_Properties, treeView, childNode, ImageIndex(), "Properties");
            Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, childNode, ImageIndex(), "UserDataItems");

            return childNode;
        }
    } // class AutoEdifLogicValue
} // namespace Melnotro.WorkspaceManager.DataModel
