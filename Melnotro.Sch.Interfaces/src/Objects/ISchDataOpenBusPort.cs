/*
 * Describes a port with address, data and select-line settings, mostly as write-only members. Only
 * index, number, prefix and side can be read back through this contract. Caption, address base and
 * widths, address mode, data directions, link ID, port type, position and zero delay have setters
 * only.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's OpenBusPort object (implemented by Melnotro.Sch.DataModel's SchDataOpenBusPort).
    /// </summary>
    public interface ISchDataOpenBusPort : ISchDataGraphicalObject
    {
        int GetIndex();
        int GetNumber();
        string GetPrefix();
        TOpenBusPortSide GetSide();
        void SetCaption(string argValue);
        void SetSide(TOpenBusPortSide argValue);
        void SetAddrBase(int argValue);
        void SetAddrDecodeWidth(int argValue);
        void SetAddrMode(int argValue);
        void SetAddrWidth(int argValue);
        void SetDataWidth(int argValue);
        void SetHasInputData(bool argValue);
        void SetHasOutputData(bool argValue);
        void SetHasSelectLines(bool argValue);
        void SetHasText(bool argValue);
        void SetIndex(int argValue);
        void SetLinkId(string argValue);
        void SetNumber(int argValue);
        void SetPortType(Rt_Schematic.TOpenBusPortType argValue);
        /// <summary>
        /// Position is a float, unlike the int index and number.
        /// </summary>
        void SetPosition(float argValue);
        void SetPrefix(string argValue);
        void SetZeroDelay(bool argValue);
    }
}
