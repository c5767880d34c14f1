/*
 * Adds position, color and lock state to the container contract, so every graphical object is also
 * a container of children. Most members are Get/Set pairs: location, owner part ID and display
 * mode, selection flags, union index, and line and area colors, plus in-place moves.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's GraphicalObject object (implemented by Melnotro.Sch.DataModel's SchDataGraphicalObject).
    /// </summary>
    public interface ISchDataGraphicalObject : ISchDataContainer
    {
        bool GetGraphicallyLocked();
        TLocation GetLocation();
        byte GetOwnerPartDisplayMode();
        int GetOwnerPartId();
        byte GetSelectionMemoryFlags();
        int GetUnionIndex();
        void SetGraphicallyLocked(bool value);
        void SetLocation(TLocation value);
        void SetOwnerPartDisplayMode(byte value);
        void SetOwnerPartId(int value);
        void SetSelectionMemoryFlags(byte value);
        void SetUnionIndex(int value);
        /// <summary>
        /// Colors are plain uint values; no color type limits them.
        /// </summary>
        uint GetColor();
        void SetColor(uint value);
        uint GetAreaColor();
        void SetAreaColor(uint value);
        void MarkFontEntryInFontTable();
        void MoveByXY(int x, int y);
        void MoveToXY(int x, int y);
    }
}
