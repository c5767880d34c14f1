using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// The Win32 LOGFONT record (wide characters): height, width, escapement and orientation in
    /// tenths of a degree, weight, the italic, underline and strike-out flags, character set,
    /// precisions, quality, pitch and family, and the face name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TLogFont
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }
}
