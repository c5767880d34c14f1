/*
 * Reads and writes a board text object's placement, content, font and multiline layout through the
 * host's COM vtable. All the getters come first and the setters follow, unlike the paired order
 * used for the rule settings. Because slots are positional, new members can only be added at the
 * end. Flags cross as single bytes, and the text strings passed to SetState_Text and
 * SetState_UnderlyingString cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Text : IPCB_Primitive
    {
        int GetState_XLocation();

        int GetState_YLocation();

        double GetState_Rotation();

        string GetState_Text();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Inverted();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Multiline();

        RT_PCB.TTextAutoposition GetState_MultilineTextAutoPosition();

        int GetState_Size();

        int GetState_Width();

        int GetState_FontID();

        string GetState_FontName();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_UseTTFonts();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Bold();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Italic();

        string GetDesignatorDisplayString();

        string GetState_UnderlyingString();

        RT_PCB.TTextKind GetState_TextKind();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Mirror();

        int GetState_MultilineTextWidth();

        int GetState_MultilineTextHeight();

        void SetState_XLocation(int argX);

        void SetState_YLocation(int argY);

        /// <summary>
        /// The X1, Y1, X2 and Y2 setters have no matching getters in this interface, so these
        /// values can be written here but not read back through it.
        /// </summary>
        void SetState_X1Location(int argX1);

        void SetState_Y1Location(int argY1);

        void SetState_X2Location(int argX2);

        void SetState_Y2Location(int argY2);

        void SetState_Rotation(double argRotation);

        void SetState_Text([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_UnderlyingString([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_TextKind(RT_PCB.TTextKind argValue);

        void SetState_Size(int argSize);

        void SetState_Width(int argValue);

        void SetState_FontID(int argValue);

        void SetState_FontName(string argFontName);

        void SetState_UseTTFonts([MarshalAs(UnmanagedType.I1)] Boolean argUseTTFonts);

        void SetState_Bold([MarshalAs(UnmanagedType.I1)] Boolean argBold);

        void SetState_Italic([MarshalAs(UnmanagedType.I1)] Boolean argItalic);

        void SetState_Inverted([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_Mirror([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_Multiline([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// The TTF justify, width and height setters likewise have no getters here.
        /// </summary>
        void SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition argValue);

        void SetState_TTFTextWidth(int argValue);

        void SetState_TTFTextHeight(int argValue);

        void SetState_MultilineTextWidth(int argValue);

        void SetState_MultilineTextHeight(int argValue);

        /// <summary>
        /// Unlike the other setters, this one takes no argument and returns a one-byte boolean
        /// result from the host.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetState_XSizeYSize();

        /// <summary>
        /// Rotates the text about the point (argX, argY). The angle is a double, the same type as
        /// GetState_Rotation.
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsComment();

        /// <summary>
        /// The _IPCB_Text suffix makes this a slot distinct from any IsHidden member on another
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsHidden_IPCB_Text();
    }
}
