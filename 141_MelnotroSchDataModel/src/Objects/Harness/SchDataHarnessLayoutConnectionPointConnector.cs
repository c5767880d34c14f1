/*
 * One connector entry of a connection point: a unique id that can be changed, a list of pin ids
 * kept free of duplicates in insertion order, and a flag for automatic assignment. The connection
 * point finds entries by their id and copies them through the copy constructor, which gives the
 * new entry its own pin list.
 */
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    /// <summary>
    /// Connection point connector
    /// </summary>
    public class SchDataHarnessLayoutConnectionPointConnector : ISchDataHarnessLayoutConnectionPointConnector, ISch_HarnessLayoutConnectionPointConnector
    {
        /// <summary>
        /// The reference is readonly, but the list itself changes through AddPin and RemovePin.
        /// </summary>
        private readonly List<string> pins;
        private string connectorId;

        public bool IsAutoAssigned { get; set; }

        public SchDataHarnessLayoutConnectionPointConnector(string connectorId)
        {
            this.connectorId = connectorId;
            pins = new List<string>();
        }

        /// <summary>
        /// When the source is any other implementation of the interface, the id stays null and the
        /// pin list starts empty.
        /// </summary>
        public SchDataHarnessLayoutConnectionPointConnector(ISchDataHarnessLayoutConnectionPointConnector otherConnectorInterface)
        {
            if (otherConnectorInterface is SchDataHarnessLayoutConnectionPointConnector otherConnector)
            {
                connectorId = otherConnector.connectorId;
                pins = new List<string>(otherConnector.pins);
                IsAutoAssigned = otherConnector.IsAutoAssigned;
            }
            else
            {
                pins = new List<string>();
            }
        }

        public void SetState_UniqueId(string value)
        {
            // Changing the id also changes which id GetConnectorByConnectorId on a connection
            // point will match this entry by.
            connectorId = value;
        }

        public string GetState_UniqueId()
        {
            return connectorId;
        }

        public int GetState_PinsCount()
        {
            return pins.Count;
        }

        public string GetState_PinId(int index)
        {
            // The index must be in 0 to count minus 1; otherwise the list indexer throws
            // ArgumentOutOfRangeException.
            return pins[index];
        }

        public void AddPin(string pinId)
        {
            // Adding "P1" twice keeps a single entry.
            if (pins.Contains(pinId))
            {
                return;
            }

            pins.Add(pinId);
        }

        public void RemovePin(string pinId)
        {
            // Removing a pin that is not in the list does nothing.
            pins.Remove(pinId);
        }
    }
}
