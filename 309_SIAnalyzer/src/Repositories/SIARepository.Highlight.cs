using SIAnalyzer.DataModel.Objects;

namespace SIAnalyzer.Repositories
{
    /// <summary>
    /// What the repository's highlighting calls and no file held: a transmission line element's board
    /// primitives, and a net, put on the board's highlight list.
    /// </summary>
    public partial class SIARepository
    {
        /// <summary>
        /// The element's items (found among their net's pads, vias, tracks and arcs by their ids) are
        /// highlighted together, selected and zoomed to.
        /// </summary>
        private void HighlightTransmissionLineElement(TransmissionLineElement transmissionLine)
        {
            foreach (var netItem in transmissionLine.NetItems.OfType<NetItemDataModel>())
            {
                var net = GetNet(netItem.NetId);
                var primitive = net?.GetGroupObjects(p => p.GetState_Net() != null,
                        TObjectId.ePadObject, TObjectId.eViaObject, TObjectId.eTrackObject, TObjectId.eArcObject)
                    .FirstOrDefault(p => netItem.GetItemId().Equals(GetNetItemId(p)));
                if (primitive != null)
                {
                    board.AddObjectToHighlightObjectList(primitive);
                }
            }

            HighlightObjects(true);
        }

        /// <summary>
        /// The net itself goes on the highlight list, which shows all its primitives.
        /// </summary>
        private void addNetToHighlightObjectList(string netId)
        {
            var net = GetNet(netId);
            if (net != null)
            {
                board.AddObjectToHighlightObjectList(net);
            }
        }
    }
}
