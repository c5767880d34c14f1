using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(logicOutput&lt;signalNamePortRef&gt; | (portList &lt;portNameBitSubScript&gt;+) | (nameRef&lt;portNameBitSubScript&gt; <i>member</i>)) <i>logicWaveform</i>)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Describes the output values that the design monitors at outputs of instances or output values provided to interactive prompts.
    /// </p>
    /// </summary>
    internal class AutoEdifLogicOutput : EDIFObject
    {
        #region Properties

        public AutoEdifPortList? FPortList { get; set; } = null;

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        public AutoEdifNameRefWithMember? FNameRefWithMember { get; set; } = null;

        /// <summary>
        /// A single waveform, unlike AutoEdifLogicInput, which keeps a list of them.
        /// </summary>
        public AutoEdifLogicWaveform? FLogicWaveform { get; set; } = null;

        #endregion

        public AutoEdifLogicOutput(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Port forms come first, then the waveform. Any that are null are skipped.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicOutput";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FPortList?.Export_ToTreeView(treeView, childNode, "PortList");
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");
            FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
            FLogicWaveform?.Export_ToTreeView(treeView, childNode, "LogicWaveform");

            return childNode;
        }
    } // class AutoEdifLogicOutput
} // namespace Melnotro.WorkspaceManager.DataModel
