/*
 * Exposes 2D drawing data to COM clients as indexed lists of Uni entries, arcs, polygons and
 * images. A caller reads each Count and then fetches the entries by index. Every entry also
 * carries a Z value, a color or pixel data, and transform and clip integers, while Transform and
 * ClipRect return six matrix floats or a rectangle for an index.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [Guid("F4B597B1-8F5C-4240-93FD-563C76B8BCD8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGeometryData2D
    {
        int UniCount();

        void Uni(int argIndex, out float argPosX, out float argPosY, out float argDirX, out float argDirY, out float argSizeX, out float argSizeY, out float argRadius, out int argZ, out uint argColorRGBA, out int argTransform, out int argClip);

        int ArcCount();

        void Arc(int argIndex, out float argCenterX, out float argCenterY, out float argngleStart, out float argngleEnd, out float argRadius, out float argWidth, out int argZ, out uint argColorRGBA, out int argTransform, out int argClip);

        int PolyCount();

        /// <summary>
        /// The polygon comes back as a COM interface pointer, so its vertex data is read through
        /// IGeomertyPolygon2D rather than through out parameters.
        /// </summary>
        void Poly(int argIndex, [MarshalAs(UnmanagedType.Interface)] out IGeomertyPolygon2D argPoly, out int argTransform, out int argClip, out int argZ, out uint argColorRGBA);

        int ImageCount();

        /// <summary>
        /// With no MarshalAs attribute, the byte array uses the default COM marshaling of arrays,
        /// which is a SAFEARRAY of bytes.
        /// </summary>
        void ImageRGBA(int argIndex, out int argX, out int argY, out int argZ, out int argWidth, out int argHeight, out byte[] argBits, out int argTransform, out int argClip);

        void Transform(int argIndex, out float argm11, out float argm12, out float argm21, out float argm22, out float argm31, out float argm32);

        void ClipRect(int argIndex, out float argX, out float argY, out float argWidth, out float argHeight);
    }
}
