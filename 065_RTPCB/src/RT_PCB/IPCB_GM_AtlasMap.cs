/*
 * Describes the COM contracts through which native code hands out sprite atlases. IPCB_GM_AtlasMap
 * returns an IPCB_GM_AtlasSprites set for text glyphs, handles, filled marks, component origins or
 * comment marks, and each set is then read glyph by glyph by index. Both interfaces derive
 * straight from IUnknown, so callers bind to their methods by declaration order, and reordering or
 * inserting members would shift every later slot.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    [ ComVisible(true),
      Guid("74CC5AE1-CE8A-40E5-9867-C0F31B706057"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_AtlasMap
    {
        /// <summary>
        /// Bold and italic cross as one-byte booleans, and argFontName is a raw pointer-sized value
        /// rather than a marshalled string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_AtlasSprites GetGlyphs(nint argFontName, int argFontSize, [MarshalAs(UnmanagedType.I1)]bool argBold, [MarshalAs(UnmanagedType.I1)]bool argItalic, [In]string argText);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_AtlasSprites GetHandle([In][MarshalAs(UnmanagedType.I1)]bool argHollow);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_AtlasSprites GetFilled();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_AtlasSprites GetComponentOrigin();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_AtlasSprites GetCommentMark([In] TCommentMarkType argStyle);
    }

    [ ComVisible(true),
      Guid("CC8D3C4A-0920-47E8-88F0-056B28AD1073"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_AtlasSprites
    {
        void GetAreaSize(out float argXSize, out float argYSize);
        int Glyphs_Count();
        void Glyphs_GetXXX(int argGlyphIdx, out float argx1, out float argx2, out float argx3);
        void Glyphs_GetYYYY(int argGlyphIdx, out float argy1, out float argy2, out float argy3, out float argy4);
        void Glyphs_Offset(int argGlyphIdx, out float argx, out float argy);
        void Glyphs_ImgRectF(int argGlyphIdx, out float argx1, out float argy1, out float argx2, out float argy2);
    }
}
