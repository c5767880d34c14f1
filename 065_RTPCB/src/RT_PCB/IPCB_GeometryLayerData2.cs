/*
 * Declares a second COM interface for layer geometry that selects unis, arcs and polys by
 * TGeometryType instead of a cutout flag. It extends the per-element data and adds counted lines,
 * glyphs and points. Each count call pairs with an indexed getter, and all results come back
 * through out parameters, with bools marshaled as single bytes.
 */
using Basic;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("A000AB9D-8A1A-4705-B533-A6F71F25AA7D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryLayerData2 {
        #region		methods
        /// <summary>
        /// TGeometryType replaces the bool cutout flag of IPCB_GeometryLayerData, so the two
        /// interfaces are not interchangeable even where the method names match.
        /// </summary>
        int UniCount(TGeometryType argGType);
        /// <summary>
        /// Compared with the first layer-data interface, Uni adds argClipQuadrantX and
        /// argClipQuadrantY before the color id.
        /// </summary>
        void Uni(TGeometryType argGType, int argIndex, out float argPosX, out float argPosY, out float argDirX, out float argDirY, out float argSizeX, out float argSizeY, out float argRadius, out int argLowZ, out int argHighZ, out float argClipQuadrantX, out float argClipQuadrantY, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int ArcCount(TGeometryType argGType);
        void Arc(TGeometryType argGType, int argIndex, out float argCenterX, out float argCenterY, out float argngleStart, out float argngleEnd, out float argRadius, out float argWidth, out int argLowZ, out int argHighZ, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int PolyCount(TGeometryType argGType);
        void Poly(TGeometryType argGType, int argIndex, [MarshalAs(UnmanagedType.Interface)] out IPCB_CopperPolygon argCopperPoly, [MarshalAs(UnmanagedType.I1)] out bool argIsCore, [MarshalAs(UnmanagedType.I1)] out bool argOutline, out float argm00, out float argm01, out float argm02, out float argm10, out float argm11, out float argm12, out float argm20, out float argm21, out float argm22, out int argLowZ, out int argHighZ, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int LinesCount();
        /// <summary>
        /// Each line has two endpoints, a Z range, two Z offsets, a width, dash and dash offset
        /// values, and a separate color id for each end.
        /// </summary>
        void Line(int argIndex, out float argPos1X, out float argPos1Y, out float argPos2X, out float argPos2Y, out int argLowZ, out int argHighZ, out float argZOffset1, out float argZOffset2, out float argWidth, out float argDash, out float argDashOffset, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID1, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID2);
        int MeshCount();
        /// <summary>
        /// Beyond the 4×4 matrix this returns two texture vectors, a Z index, an index range given
        /// as start and end, a color id, a one-byte flag for transparent parts, and int
        /// primitive-type and light-model values.
        /// </summary>
        void Mesh(int argIndex, [MarshalAs(UnmanagedType.Interface)] out IPCB_3DBody argSrcBody, [MarshalAs(UnmanagedType.Interface)] out IPCB_Texture argTexture, out float argm00, out float argm01, out float argm02, out float argm03, out float argm10, out float argm11, out float argm12, out float argm13, out float argm20, out float argm21, out float argm22, out float argm23, out float argm30, out float argm31, out float argm32, out float argm33, out float argTexTrans0X, out float argTexTrans0Y, out float argTexTrans0Z, out float argTexTrans1X, out float argTexTrans1Y, out float argTexTrans1Z, out int argZIndex, out int argIndRangeStart, out int argIndRangeEnd, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID, [MarshalAs(UnmanagedType.I1)] out bool argHasTransparentParts, out int argPrimType, out int argLightModel);
        int GlyphsCount();
        /// <summary>
        /// The sprite crosses as a plain object marshaled as an interface, so callers must cast it
        /// themselves; sprite position, size, direction and two texture corners follow it.
        /// </summary>
        void Glyph(int argIndex, out float argScenePosX, out float argScenePosY, out float argScenePosZ, out int argZIndex, out float argBoardAreaX, out float argBoardAreaY, out float argTextBoundsX, out float argTextBoundsY, out float argHideScale1, out float argHideScale2, [MarshalAs(UnmanagedType.I1)] out bool argNoZoom, [MarshalAs(UnmanagedType.Interface)] out object argSprite, out float argSprite_PosX, out float argSprite_PosY, out float argSprite_SizeX, out float argSprite_SizeY, out float argSprite_DirX, out float argSprite_DirY, out float argSprite_TexX1, out float argSprite_TexY1, out float argSprite_TexX2, out float argSprite_TexY2, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int PointsCount();
        /// <summary>
        /// Points carry a scene position, a Z index, a size, texture corners and the same untyped
        /// sprite object, followed by a color id.
        /// </summary>
        void Point(int argIndex, out float argScenePosX, out float argScenePosY, out int argZIndex, out float argSize, out float argSprite_TexX1, out float argSprite_TexY1, out float argSprite_TexX2, out float argSprite_TexY2, [MarshalAs(UnmanagedType.Interface)] out object argSprite, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        #endregion		methods
    }
}
