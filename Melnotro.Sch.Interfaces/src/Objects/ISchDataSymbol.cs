/*
 * Adds the settings of an IEEE symbol to a graphical object (which symbol, orientation, mirroring,
 * line width and an integer scale factor), each read and written through a method pair rather than
 * a property.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Symbol object (implemented by Melnotro.Sch.DataModel's SchDataSymbol).
    /// </summary>
    public interface ISchDataSymbol : ISchDataGraphicalObject
    {
        bool GetIsMirrored();
        void SetIsMirrored(bool argValue);
        Rt_Schematic.TSize GetLineWidth();
        void SetLineWidth(Rt_Schematic.TSize argValue);
        TRotationBy90 GetOrientation();
        void SetOrientation(TRotationBy90 argValue);
        int GetScaleFactor();
        void SetScaleFactor(int argValue);
        TIeeeSymbol GetSymbol();
        void SetSymbol(TIeeeSymbol argValue);
    }
}
