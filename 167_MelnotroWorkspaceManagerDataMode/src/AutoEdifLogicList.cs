using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Names, oneOf groups and ignores are held in three separate lists, so their interleaved order
    /// in the source is lost when exported.
    /// </summary>
    internal class AutoEdifLogicList : EDIFObject
    {
        #region Properties

        /// <summary>
        /// Always created in the constructor, so callers may add to it straight away.
        /// </summary>
        public List<AutoEdifNameRef> List_LogicNames { get; set; } = null!;

        /// <summary>
        /// <c>(logicOneOf &lt;nameRef&gt; logicList+)</c>
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// Logic one of declares that a signal is allowed to hold only one of the specified logical states at a time.
        /// </p>
        /// </summary>
        public List<AutoEdifLogicOneOf> List_LogicOneOfs { get; set; } = null!;

        /// <summary>
        /// <c>(ignore)</c>
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// The ignore construct is used within the logic waveform definition to disconnect this signal from port bundles or logic models with buses.
        /// Ignore is the EDIF equivalent of DC, don't care.
        /// </p>
        /// </summary>
        public List<AutoEdifIgnore> List_Ignores { get; set; } = null!;

        #endregion

        /// <summary>
        /// All three lists are created here so export never meets a null list.
        /// </summary>
        public AutoEdifLogicList(EDIFAutoParser parser) : base(parser)
        {
            List_LogicNames = new List<AutoEdifNameRef>();
            List_LogicOneOfs = new List<AutoEdifLogicOneOf>();
            List_Ignores = new List<AutoEdifIgnore>();
        }

        /// <summary>
        /// Export order is names, then oneOfs, then ignores, regardless of source order.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicList";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView(List_LogicNames, treeView, childNode, ImageIndex(), "LogicNames");
            Export_ListToTreeView(List_LogicOneOfs, treeView, childNode, ImageIndex(), "LogicOneOfs");
            Export_ListToTreeView(List_Ignores, treeView, childNode, ImageIndex(), "Ignores");

            return childNode;
        }
    } // class AutoEdifLogicList
} // namespace Melnotro.WorkspaceManager.DataModel
