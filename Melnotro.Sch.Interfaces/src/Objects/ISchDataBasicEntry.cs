/*
 * Declares a basic entry, a graphical object with a name, harness type, side, distance from top
 * and text colour, font id and style, each read and written through a Get and Set method pair.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's BasicEntry object (implemented by Melnotro.Sch.DataModel's SchDataBasicEntry).
    /// </summary>
    public interface ISchDataBasicEntry : ISchDataGraphicalObject
    {
        int GetDistanceFromTop();
        string GetHarnessType();
        string GetName();
        TLeftRightSide GetSide();
        uint GetTextColor();
        int GetTextFontID();
        TBusTextStyle GetTextStyle();
        void SetDistanceFromTop(int argValue);
        void SetHarnessType(string argValue);
        void SetName(string argValue);
        void SetSide(TLeftRightSide argValue);
        void SetTextColor(uint argValue);
        void SetTextFontID(int argValue);
        void SetTextStyle(TBusTextStyle argValue);
    }
}
