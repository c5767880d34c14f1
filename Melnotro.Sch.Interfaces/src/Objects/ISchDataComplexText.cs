/*
 * Declares label text with auto-position and hidden flags and horizontal and vertical anchors,
 * each read and written through a Get and Set pair.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ComplexText object (implemented by Melnotro.Sch.DataModel's SchDataComplexText).
    /// </summary>
    public interface ISchDataComplexText : ISchDataLabel
    {
        void SetAutoPosition(bool argValue);
        void SetIsHidden(bool argValue);
        bool GetAutoPosition();
        bool GetIsHidden();
        /// <summary>
        /// The anchor types are fully qualified with Rt_Schematic because this file does not import
        /// that namespace.
        /// </summary>
        Rt_Schematic.TTextHorzAnchor GetTextHorzAnchor();
        Rt_Schematic.TTextVertAnchor GetTextVertAnchor();
        void SetTextHorzAnchor(Rt_Schematic.TTextHorzAnchor argValue);
        void SetTextVertAnchor(Rt_Schematic.TTextVertAnchor argValue);
    }
}
