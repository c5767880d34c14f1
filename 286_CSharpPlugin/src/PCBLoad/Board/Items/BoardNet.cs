using System.Collections.Generic;
using Melnotro.Edp.Classes.DataHelpers;
using Newtonsoft.Json;
using RT_PCB;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     Represents a Net in the board.
    /// </summary>
    public class BoardNet
    {
        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Net internal UID
        /// </summary>
        public int InternalUID { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether net visible.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether net is locked.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether net is selected.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        public bool IsSelected { get; set; }


        /// <summary>
        ///     String of comma separated Classes, that this Net belongs to.
        /// </summary>
        public string NetClasses { get; set; }
    }


    /// <summary>
    /// Gives each distinct net a small local ID in order of first use, so primitives can refer to
    /// nets by index.
    /// </summary>
    public class BoardNetsCollection
    {
        IPCB_Board pcbBoard;
        /// <summary>
        /// Maps the Melnotro net object to its local ID; lookup relies on the key's own equality and
        /// hash.
        /// </summary>
        private readonly Dictionary<IPCB_Net, int> netsCollection = [];

        public BoardNetsCollection(IPCB_Board pcbBoard)
        {
            this.pcbBoard = pcbBoard;
        }

        /// <summary>
        /// Returns -1 when the primitive has no net; otherwise returns an ID that stays the same
        /// for repeated calls with the same net.
        /// </summary>
        public int GetNetLocalID(IPCB_Primitive primitive)
        {
            IPCB_Net net = null;
            // Primitives inside a polygon take the polygon's net rather than their own.
            if (primitive.GetState_InPolygon())
            {
                var polygon = primitive.GetState_Polygon();
                // A primitive marked as in a polygon but with no polygon returns -1.
                if (polygon != null) net = polygon.GetState_Net();
            }
            else
            {
                net = primitive.GetState_Net();
            }

            if (net == null) return -1;

            if (netsCollection.TryGetValue(net, out var value)) return value;


            // IDs are dense and start at zero: the first net gets 0, the second 1, and so on,
            // because the count before the insert is used.
            value = netsCollection.Count;
            netsCollection.Add(net, value);

            return value;
        }

        /// <summary>
        /// Builds serializable nets from every ID handed out so far, so call it only after all
        /// primitives have been given IDs.
        /// </summary>
        public List<BoardNet> GetAsList()
        {
            var returnValue = new List<BoardNet>(netsCollection.Count + 1);
            var service = new PcbHelperService();

            foreach (var pcbNet in netsCollection.Keys)
            {
                var boardNet = new BoardNet();
                boardNet.Name = pcbNet.GetState_Name();
                // InternalUID matches the value GetNetLocalID returned, which lets primitives be
                // linked to nets after loading.
                boardNet.InternalUID = netsCollection[pcbNet];
                // Every net starts visible, unlocked and unselected; layer-style display state is
                // not read from the board.
                boardNet.IsVisible = true;
                boardNet.IsLocked = false;
                boardNet.IsSelected = false;
                boardNet.NetClasses = service.GetClassNamesForNet(pcbNet, pcbBoard);
                returnValue.Add(boardNet);
            }

            return returnValue;
        }
    }
}
