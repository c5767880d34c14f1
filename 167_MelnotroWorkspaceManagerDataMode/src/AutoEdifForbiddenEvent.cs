/*
 * Holds a ForbiddenEvent construct, made of a time interval and a list of events, and exports it
 * as a tree node. The interval is added as a child when set, followed by an "Events" group built
 * from the list.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> 
    /// Define a <i>ForbiddenEvent</i> construct. <br/>
    /// A <b>ForbiddenEvent</b> holds a <b>TimeInterval</b> and a list of <b>Event</b> constructs that must not occur within that interval.
    /// </summary>
    internal class AutoEdifForbiddenEvent : EDIFObject
    {
        public AutoEdifForbiddenEvent(EDIFAutoParser parser)
            : base(parser)
        {
            // The list starts empty so the export, which passes it without a null check, always
            // has a list.
            List_Events = new List<AutoEdifEvent>();
        }
        #region Properties
        /// <summary>
        /// Null until assigned; the export then adds no TimeInterval node.
        /// </summary>
        public AutoEdifTimeInterval FTimeInterval { get; set; }
        public List<AutoEdifEvent> List_Events { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "ForbiddenEvent"; the node is built and then returned to
        /// the caller.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "ForbiddenEvent";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FTimeInterval?.Export_ToTreeView(treeView, newNode, "TimeInterval");
            // Events are exported as one group after the interval, using this object's
            // ImageIndex().
            EDIFObject.Export_ListToTreeView(List_Events, treeView, newNode, ImageIndex(), "Events");
            return newNode;
        }
        #endregion

    }
}
