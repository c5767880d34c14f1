/*
 * COM-visible, IUnknown-based interface through which a caller writes the variant display option
 * one value at a time, with one setter for each SCH, PCB and SCH parameter value. Booleans cross
 * as a single byte, text as a BSTR, colors as uint, and sizes and IDs as int, while
 * TVariantGraphics uses default marshalling. Because the interface derives only from IUnknown, its
 * methods are reached by vtable slot in the order they are declared. Inserting, removing or
 * reordering a method therefore shifts every later slot for native callers.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using RT_Workspace;

/// <summary>
/// Writes the variant display option's values one by one (the setter side of IVariantOption).
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVariantOptionSetter
{
    /// <summary>
    /// UnmanagedType.I1 makes the boolean one byte wide, so the other side must pass a one-byte
    /// value, not a four-byte BOOL.
    /// </summary>
    void SetSCHUseGraphics([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHGraphics(TVariantGraphics argValue);
    void SetSCHUseText([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The text arrives as a COM BSTR, and a null BSTR arrives here as a null string.
    /// </summary>
    void SetSCHText([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetSCHTextFontName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetSCHTextSize(int argValue);
    void SetSCHTextItalic([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHTextBold([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHTextUnderline([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHTextStrikeOut([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The color arrives as an unsigned 32-bit value, and the marshaller passes it on unchanged.
    /// </summary>
    void SetSCHTextColor(uint argValue);
    void SetSCHTextFontID(int argValue);
    void SetPCBShowComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBStrikeThroughDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBUseGraphics([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBGraphics(TVariantGraphics argValue);
    void SetPCBGraphicsColor(uint argValue);
    void SetPCBUseText([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBText([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetPCBTextColor(uint argValue);
    void SetPCBTextHeight(int argValue);
    void SetPCBTextUseTTFont([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBTextStrokeFontName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetPCBTextStrokeWidth(int argValue);
    void SetPCBTextTTFontName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetPCBTextTTBold([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBTextTTItalic([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBTextTTInverted([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPCBTextTTInvertedBorder(int argValue);
    void SetSCHParamModifyText([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHParamSuffix([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetSCHParamFontID(int argValue);
    void SetSCHParamFontName([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetSCHParamSize(int argValue);
    void SetSCHParamItalic([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHParamBold([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHParamUnderline([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHParamStrikeOut([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetSCHParamColor(uint argValue);
}
