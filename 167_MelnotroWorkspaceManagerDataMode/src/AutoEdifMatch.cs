using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(match (portRef &lt;signalName&gt; (instanceRef &lt;instanceName&gt;))
    ///           | (nameRef &lt;portNameBitSubScript&gt; <i>member</i>)
    ///           | (portList &lt;portNameBitSubscript&gt;+)
    ///           <i>logicName</i>|<i>logicList</i>|<i>logicOneOf</i>)
    /// </c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// This declares a step in the input/output timing arcs. The string <c>&lt;signalName&gt;</c> is used to name ports, nets, and instance parameters.
    /// In the case of instance ports the pin (or port) name list must agree with the pin or port
    /// ordering in the template of the instance. A port or a pin of a port bundle can be indicated
    /// with <c>&lt;nameRef&gt;</c>. Entire port bundles can be referenced with a simple(portName <c>&lt;portNameBitSubscript&gt;</c>)
    /// in the case of a port, or with (portList (port &lt;portNameBitSubscript&gt;)). The order of the bits is specified be the pin list.
    /// </p>
    /// </summary>
    internal class AutoEdifMatch : EDIFObject
    {
        #region Properties

        /// <summary>
        /// The three signal forms and the three logic forms are alternatives in the grammar. The
        /// class keeps one field for each and enforces no exclusivity.
        /// </summary>
        public AutoEdifNameRefWithMember? FNameRefWithMember { get; set; } = null;

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        public AutoEdifPortList? FPortList { get; set; } = null;

        public AutoEdifNameRef? FLogicName { get; set; } = null;

        public AutoEdifLogicList? FLogicList { get; set; } = null;

        public AutoEdifLogicOneOf? FLogicOneOf { get; set; } = null;

        #endregion

        public AutoEdifMatch(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Signal children are exported before logic children. Any null field just leaves out its
        /// node, so a Match can appear with no children.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "Match";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");
            FPortList?.Export_ToTreeView(treeView, childNode, "PortList");
            FLogicName?.Export_ToTreeView(treeView, childNode, "LogicName");
            FLogicList?.Export_ToTreeView(treeView, childNode, "LogicList");
            FLogicOneOf?.Export_ToTreeView(treeView, childNode, "LogicOneOf");

            return childNode;
        }
    } // class AutoEdifMatch
} // namespace Melnotro.WorkspaceManager.DataModel
