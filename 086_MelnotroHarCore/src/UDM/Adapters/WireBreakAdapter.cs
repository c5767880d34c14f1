/*
 * Presents a harness wire break as a net item, using its text as both id and designator and taking
 * its location from the wrapped break. For net indexing it reports the id of the wire it connects
 * to. It orders against other wire breaks by primary, then secondary, then tertiary color.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public sealed class WireBreakAdapter : NetItemAdapter
    {
        #region Additional fields

        private HarnessWireBreak WireBreak { get; }

        #endregion

        public WireBreakAdapter(Guid id, HarnessWireBreak wireBreak, DMObjectAdapter ownerObject)
            : base(id, wireBreak.Id, ownerObject)
        {
            WireBreak = wireBreak;
        }

        #region Overrides

        public override Layer2Id GetObjectIdForNetIndex()
        {
            Layer2Id connectedWireId = WireBreak.ConnectedWireId;
            // An empty connected-wire id falls back to the break's own Id.
            return connectedWireId == Layer2Id.Empty ? WireBreak.Id : connectedWireId;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdWireBreak;
        }

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return WireBreak.DataObject;
        }

        public override string DM_Id()
        {
            // The id is the break's text, and GetDesignator reuses it.
            return WireBreak.Text;
        }

        #endregion

        /// <summary>
        /// Any object that is not a WireBreakAdapter compares as equal. Each color is compared with
        /// &gt; and &lt;, giving only -1, 0 or 1; for example equal primary colors and secondary
        /// colors 3 and 7 give -1.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not WireBreakAdapter cmpObj)
            {
                return 0;
            }

            var result = WireBreak.Color > cmpObj.WireBreak.Color ? 1 : (WireBreak.Color < cmpObj.WireBreak.Color ? -1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = WireBreak.SecondaryColor > cmpObj.WireBreak.SecondaryColor
                ? 1
                : (WireBreak.SecondaryColor < cmpObj.WireBreak.SecondaryColor ? -1 : 0);

            if (result != 0)
            {
                return result;
            }

            result = WireBreak.TertiaryColor > cmpObj.WireBreak.TertiaryColor
                ? 1
                : (WireBreak.TertiaryColor < cmpObj.WireBreak.TertiaryColor ? -1 : 0);
            return result;
        }

        protected override string GetDesignator()
        {
            return DM_Id();
        }

        protected override Point GetLocation()
        {
            return WireBreak.Location;
        }
    }
}
