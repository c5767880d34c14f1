/*
 * Describes one connector of a layout connection point: a unique id, an auto-assigned flag and a
 * list of pin ids edited with AddPin and RemovePin and read by index.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLayoutConnectionPointConnector object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLayoutConnectionPointConnector).
    /// </summary>
    public interface ISchDataHarnessLayoutConnectionPointConnector
    {
        bool IsAutoAssigned { get; set; }
        void SetState_UniqueId(string value);
        string GetState_UniqueId();
        /// <summary>
        /// Read pins by looping an index from zero to GetState_PinsCount() minus one and calling
        /// GetState_PinId for each.
        /// </summary>
        int GetState_PinsCount();
        string GetState_PinId(int index);
        void AddPin(string pinId);
        void RemovePin(string pinId);
    }
}
