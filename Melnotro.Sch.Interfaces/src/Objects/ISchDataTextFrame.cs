/*
 * Extends a rectangle with framed text: the text and an encoded form of it, font, color,
 * alignment, margin, border, word wrap and clipping, plus the workspace reference items found in
 * the text and a switch to force their calculation.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's TextFrame object (implemented by Melnotro.Sch.DataModel's SchDataTextFrame).
    /// </summary>
    public interface ISchDataTextFrame : ISchDataRectangle
    {
        THorizontalAlign GetAlignment();
        bool GetClipToRect();
        string GetEncodedText();
        int GetFontID();
        bool GetShowBorder();
        string GetText();
        /// <summary>
        /// The text color is held as an unsigned integer, not a color type.
        /// </summary>
        uint GetTextColor();
        int GetTextMargin();
        bool GetWordWrap();
        void SetAlignment(THorizontalAlign value);
        void SetClipToRect(bool value);
        void SetEncodedText(string value);
        void SetFontID(int value);
        void SetShowBorder(bool value);
        void SetText(string value);
        bool HasReferences();
        /// <summary>
        /// Returns a read-only list, so callers can inspect the reference items but not add or
        /// remove them through it.
        /// </summary>
        System.Collections.Generic.IReadOnlyList<RT_Workspace.ITextReferenceItem> TextReferenceItems();
        void SetTextColor(uint value);
        void SetTextMargin(int value);
        void SetWordWrap(bool value);
        bool ForceCalculateReferenceItems { get; set; }
        void ClearReferenceItems();
        /// <summary>How many of the text's references name each kind of workspace object.</summary>
        System.Collections.Generic.IReadOnlyDictionary<RT_Workspace.TWorkspaceObjectId, int> GetReferencesByObjectId();
    }
}
