using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(logicInput (portRef&lt;signalNamePortRef&gt; (instanceRef &lt;instanceName&gt;) | (portList &lt;portNameBitSubScript&gt;+ | (nameRef&lt;portNameBitSubScript&gt; <i>member</i>)) <i>logicWaveform</i>*)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Logic input describes the input values at the inputs of instances that have input ports. Individual ports use a standard portRef while port bundles have several
    /// options depending on whether the user wants to reference the complete port bundle, a array member in that bundle, or a subsection of the bundle.
    /// </p>
    /// </summary>
    internal class AutoEdifLogicInput : EDIFObject
    {
        #region Properties

        /// <summary>
        /// The three port forms are alternatives in the grammar. The class stores each separately
        /// and exports every one that is set.
        /// </summary>
        public AutoEdifPortList? FPortList { get; set; } = null;

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        public AutoEdifNameRefWithMember? FNameRefWithMember { get; set; } = null;

        /// <summary>
        /// Starts empty, not null, because the grammar allows zero waveforms.
        /// </summary>
        public List<AutoEdifLogicWaveform> List_LogicWaveforms { get; set; } = null!;

        #endregion

        public AutoEdifLogicInput(EDIFAutoParser parser) : base(parser)
        {
            List_LogicWaveforms = new List<AutoEdifLogicWaveform>();
        }

        /// <summary>
        /// Port children come first, then the waveform group. The empty list still goes to the list
        /// helper.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicInput";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FPortList?.Export_ToTreeView(treeView, childNode, "PortList");
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");
            FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
            Export_ListToTreeView(List_LogicWaveforms, treeView, childNode, ImageIndex(), "LogicWaveforms");

            return childNode;
        }
    } // class AutoEdifLogicInput
} // namespace Melnotro.WorkspaceManager.DataModel
