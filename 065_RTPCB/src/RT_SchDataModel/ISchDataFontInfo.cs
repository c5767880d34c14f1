/*
 * Carries font attributes through COM as Get/Set pairs: five int fields, eight byte fields and a
 * BSTR face name. They follow the order and widths of the fields of the Win32 LOGFONT structure.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5E1EEBBD-3F2C-4DB6-83FD-EB1DEDD5A00B")]
    public interface ISchDataFontInfo
    {
        int GetHeight();
        void SetHeight(int argValue);
        int GetWidth();
        void SetWidth(int argValue);
        int GetEscapement();
        void SetEscapement(int argValue);
        int GetOrientation();
        void SetOrientation(int argValue);
        int GetWeight();
        void SetWeight(int argValue);
        /// <summary>
        /// The style and precision values are single bytes, not booleans, so they cross the
        /// boundary unchanged and any nonzero value reaches the implementation exactly as given.
        /// </summary>
        byte GetItalic();
        void SetItalic(byte argValue);
        byte GetUnderLine();
        void SetUnderLine(byte argValue);
        byte GetStrikeOut();
        void SetStrikeOut(byte argValue);
        byte GetCharSet();
        void SetCharSet(byte argValue);
        byte GetOutPrecision();
        void SetOutPrecision(byte argValue);
        byte GetClipPrecision();
        void SetClipPrecision(byte argValue);
        byte GetQuality();
        void SetQuality(byte argValue);
        byte GetPitchAndFamily();
        void SetPitchAndFamily(byte argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFaceName();
        void SetFaceName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
