/*
 * Declares a read-only COM contract for a colour entry: two RGBA colours, a texture-coordinate
 * index, border and hatch flags with a hatch style, and a signed byte offset.
 */
using System;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("750C09D6-E4BA-484F-926C-839124A92273")]

    public interface IPCB_ColorID
    {
        TRGBA_Color Diffuse();

        TRGBA_Color OverrideColor();

        TPCB_GM_ColorIndex TexCoord();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Bordered();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Hatched();

        TMaterialHatchStyle HatchStyle();

        /// <summary>
        /// The offset is a signed byte, so it ranges from -128 to 127.
        /// </summary>
        sbyte Offset2D();
    }

}
