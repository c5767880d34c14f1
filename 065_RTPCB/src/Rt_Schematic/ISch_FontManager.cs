using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic font table: font ids for font specs and back.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_FontManager
    {
        int GetFontID(int argSize, int argRotation, [MarshalAs(UnmanagedType.I1)] bool argUnderline, [MarshalAs(UnmanagedType.I1)] bool argItalic, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argStrikeOut, [In, MarshalAs(UnmanagedType.BStr)] string argFontName);

        void GetFontSpec(int argFontID, ref int argSize, ref int argRotation, [MarshalAs(UnmanagedType.I1)] ref bool argUnderline, [MarshalAs(UnmanagedType.I1)] ref bool argItalic, [MarshalAs(UnmanagedType.I1)] ref bool argBold, [MarshalAs(UnmanagedType.I1)] ref bool argStrikeOut, [MarshalAs(UnmanagedType.BStr)] ref string argFontName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFontVertical(int argFontID);
        // The default horizontal system font's id (the painter's image captions); the data model's font manager gives it.
        int GetState_DefaultHorizontalSysFontId();
        int GetFontSize(int argFontId);
    }
}
