/*
 * Holds a text item's content and layout: plain and formula text, URL, font ID, justification,
 * mirroring and a stored orientation.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Label object (implemented by Melnotro.Sch.DataModel's SchDataLabel).
    /// </summary>
    public interface ISchDataLabel : ISchDataGraphicalObject
    {
        /// <summary>
        /// Takes the same displayAsRotated flag as UpdateFontIDFromOrientation, so the displayed
        /// orientation and the chosen font ID both depend on it, separately from the stored value
        /// that GetOrientation returns.
        /// </summary>
        TRotationBy90 GetDisplayOrientation(bool displayAsRotated);
        int GetFontID();
        string GetFormulaText();
        bool GetIsMirrored();
        TTextJustification GetJustification();
        TRotationBy90 GetOrientation();
        string GetText();
        string GetUrl();
        void SetFontID(int value);
        void SetFormulaText(string value);
        void SetIsMirrored(bool value);
        void SetJustification(TTextJustification value);
        void SetOrientation(TRotationBy90 value);
        void SetText(string value);
        void SetUrl(string value);
        void UpdateFontIDFromOrientation(bool displayAsRotated);
    }
}
