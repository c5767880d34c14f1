/*
 * Models a Follow construct as a small tree of four EDIFObject subclasses declared together.
 * AutoEdifFollow holds optional target, source and delay parts, and each part is its own class
 * defined alongside it. Follow_Target holds a member name reference and a port reference,
 * Follow_Source holds a port reference and a table, and Follow_Delay holds a delay and a load
 * delay. Each Export_ToTreeView adds its own node and then asks each non-null part to nest under
 * it, so exporting a Follow walks down through all assigned parts. None of the classes initialise
 * anything in their constructors, so every part starts null.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;
namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Defines the Follow construct. </summary>
    internal class AutoEdifFollow : EDIFObject
    {
        /// <summary>
        /// Only forwards the parser to the base; all three parts start null.
        /// </summary>
        public AutoEdifFollow(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// The three parts are exported in declaration order: target, source, delay.
        /// </summary>
        public AutoEdifFollow_Target FFollow_Target { get; set; }
        public AutoEdifFollow_Source FFollow_Source { get; set; }
        public AutoEdifFollow_Delay FFollow_Delay { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the Follow node under treeNode, then recurses into each assigned part, whose own
        /// exports add their children in turn.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption becomes "Follow".
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Follow";
            // The parts below attach to this node, so it has to exist first.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // A part left null is skipped, so a Follow with only a source exports one child.
            FFollow_Target?.Export_ToTreeView(treeView, newNode, "Follow_Target");
            FFollow_Source?.Export_ToTreeView(treeView, newNode, "Follow_Source");
            FFollow_Delay?.Export_ToTreeView(treeView, newNode, "Follow_Delay");
            return newNode;
        }
        #endregion
    }
    /// <summary> Defines the <i>Follow_Delay</i> construct. </summary>
    internal class AutoEdifFollow_Delay : EDIFObject
    {
        /// <summary>
        /// No initialisation needed: both parts are single references that may stay null.
        /// </summary>
        public AutoEdifFollow_Delay(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// Both delay kinds may be set at once; the export shows each that is non-null.
        /// </summary>
        public AutoEdifDelay FDelay { get; set; }
        public AutoEdifLoadDelay FLoadDelay { get; set; }
        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Follow_Delay";

            // Delay is exported before LoadDelay, each under a fixed caption.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FDelay?.Export_ToTreeView(treeView, newNode, "Delay");
            FLoadDelay?.Export_ToTreeView(treeView, newNode, "LoadDelay");
            return newNode;
        }
        #endregion

    }
    /// <summary>  Defines the <i>Follow_Source</i> construct. </summary>
    internal class AutoEdifFollow_Source : EDIFObject
    {
        /// <summary>
        /// Only forwards the parser; FPortRef and FTable start null.
        /// </summary>
        public AutoEdifFollow_Source(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// FPortRef and FTable are separate properties, and the export shows whichever are set,
        /// PortRef first.
        /// </summary>
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifTable FTable { get; set; }
        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Follow_Source";

            // Default caption "Follow_Source" applies only when the caller passed null or empty.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FPortRef?.Export_ToTreeView(treeView, newNode, "PortRef");
            FTable?.Export_ToTreeView(treeView, newNode, "Table");
            return newNode;
        }
        #endregion
    }
    /// <summary> Defines the <i>Follow_Target</i> construct. </summary>
    internal class AutoEdifFollow_Target : EDIFObject
    {
        /// <summary>
        /// Only forwards the parser; both parts start null.
        /// </summary>
        public AutoEdifFollow_Target(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// Shown before FPortRef in the export; either or both may be null.
        /// </summary>
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        public AutoEdifPortRef FPortRef { get; set; }
        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Follow_Target";
            // Same pattern as the other parts: the node first, then the non-null children, then
            // the node is returned.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRefWithMember?.Export_ToTreeView(treeView, newNode, "NameRefWithMember");
            FPortRef?.Export_ToTreeView(treeView, newNode, "PortRef");
            return newNode;
        }
        #endregion
    }
}
