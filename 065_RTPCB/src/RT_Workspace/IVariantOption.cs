/*
 * Declares the COM interface that holds the PCB and schematic settings for variants: graphics
 * kinds, colours, text and font choices, and flags. SetState_Default, ImportFromOptions,
 * ExportToOptions and DM_SaveOptions act on the set as a whole, and CopyFrom reads it from another
 * IVariantOption. Slots follow declaration order after IUnknown, so reading members by name is
 * safe, but reordering them is not.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IVariantOption.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantOption
    {
        void SetState_Default();
        /// <summary>
        /// The reader and writer from RT_ClientServerInterface are passed as interface pointers
        /// that the caller supplies.
        /// </summary>
        void ImportFromOptions([MarshalAs(UnmanagedType.Interface)] IOptionsReader reader);
        void ExportToOptions([MarshalAs(UnmanagedType.Interface)] IOptionsWriter writer);
        TVariantGraphics DM_PCBGraphics();
        /// <summary>
        /// Colours are returned as uint, not as a managed colour type, and this interface fixes no
        /// channel layout for them.
        /// </summary>
        uint DM_PCBGraphicsColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBShowComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBStrikeThroughDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PCBText();
        uint DM_PCBTextColor();
        /// <summary>
        /// Heights, widths and sizes are plain ints with no unit attached here.
        /// </summary>
        int DM_PCBTextHeight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PCBTextStrokeFontName();
        int DM_PCBTextStrokeWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBTextTTBold();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PCBTextTTFontName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBTextTTInverted();
        int DM_PCBTextTTInvertedBorder();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBTextTTItalic();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBTextUseTTFont();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBUseGraphics();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PCBUseText();
        void DM_SaveOptions();
        TVariantGraphics DM_SCHGraphics();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHParamBold();
        uint DM_SCHParamColor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SCHParamFontName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHParamItalic();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHParamModifyText();
        int DM_SCHParamSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHParamStrikeOut();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SCHParamSuffix();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHParamUnderline();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SCHText();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHTextBold();
        uint DM_SCHTextColor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SCHTextFontName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHTextItalic();
        int DM_SCHTextSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHTextStrikeOut();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHTextUnderline();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHUseGraphics();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SCHUseText();
        /// <summary>
        /// argSource is passed by interface pointer, so any IVariantOption implementation,
        /// including another wrapper, can be the source.
        /// </summary>
        void CopyFrom([MarshalAs(UnmanagedType.Interface)] IVariantOption argSource);
    }
}
