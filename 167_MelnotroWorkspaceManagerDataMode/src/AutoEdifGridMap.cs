/*
 * Holds a GridMap construct made of separate X and Y scaled integers. It exports as a node with
 * "GridX" and "GridY" children for whichever of the two are set.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>GridMap</i> construct, holding the X and Y grid scaling. </summary>
    internal class AutoEdifGridMap : EDIFObject
    {
        public AutoEdifGridMap(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
       /// <summary>
       /// X and Y are independent; one may be set without the other.
       /// </summary>
       public AutoEdifScaledInteger FGridX { get; set; }
       public AutoEdifScaledInteger FGridY { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "GridMap"; X is exported before Y.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "GridMap";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FGridX?.Export_ToTreeView(treeView, newNode, "GridX");
            FGridY?.Export_ToTreeView(treeView, newNode, "GridY");
            return newNode;
        }
        #endregion
    }
}
