/*
 * Describes a page as a title plus a width and a height. Each dimension is a double paired with
 * its own TMeasureUnit, and each can also be read as text or set from text.
 */
using Rt_Util;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("ba9e8abf-503c-4257-aec3-795325dfa1dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomPage
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();

        void SetTitle([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        double GetWidth();

        void SetWidth(double argValue);

        TMeasureUnit GetWidthUnit();

        void SetWidthUnit(TMeasureUnit argValue);

        double GetHeight();

        void SetHeight(double argValue);

        TMeasureUnit GetHeightUnit();

        void SetHeightUnit(TMeasureUnit argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWidthStr();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHeightStr();

        /// <summary>
        /// The string setters report through a one-byte bool whether the text was accepted, so
        /// callers must check the result rather than assume the width or height changed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySetWidthStr([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySetHeightStr([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
