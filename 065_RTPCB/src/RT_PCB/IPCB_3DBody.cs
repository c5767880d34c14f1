/*
 * Describes a triangle-mesh 3D body and its faces over COM. Vertices carry float positions with
 * byte-sized normal and RGBA colour components. Triangles hold three vertex indexes, and faces and
 * parts group the triangles. Each part's triangles form a contiguous range given by a start index
 * and a count. The body also gives its axis-aligned bounding box, ray hits, copies and assignment.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true), Guid("9ED3FCD7-A301-4BDF-8826-4B49CD37E834"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DBody
{
    int VertexCount();

    void GetVertex(
        int argIndex, out Single argX, out Single argY, out Single argZ,
        out byte argNormalX, out byte argNormalY, out byte argNormalZ,
        out byte argColorR, out byte argColorG, out byte argColorB, out byte argColorA);

    int TriangleCount();

    /// <summary>
    /// The three out values are vertex indexes in the range 0 to VertexCount() - 1, which are then
    /// read through GetVertex.
    /// </summary>
    void GetTriangleIndices(int argTriangleIndex, out int argVertex1Index, out int argVertex2Index, out int argVertex3Index);

    int FaceCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_3DBodyFace GetFace(int argIndex);

    int PartsCount();

    int GetPartIndex(int argIndex);

    int FaceCountForPart([In] int argPartIndex);

    int GetFaceForPart([In] int argPartIndex, int argFaceIndex);

    /// <summary>
    /// These two placeholder declarations keep their vtable slots, so GetPartTriangleRange and the
    /// methods after it stay at their offsets.
    /// </summary>
    void DoNotUse_GetNameOfPart_10();

    void DoNotUse_FindPart_11();

    /// <summary>
    /// A part whose start index is 10 and count is 4 covers triangles 10 to 13.
    /// </summary>
    void GetPartTriangleRange(
        [In] int argPartIndex, out int argStartTriangleIndex, out int argTrinaglesCount);

    /// <summary>
    /// The box is given as its low and high corners on each axis.
    /// </summary>
    void GetAABB(
        out Single argLowX, out Single argLowY, out Single argLowZ, out Single argHighX, out Single argHighY, out Single argHighZ);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_3DBodyHitInfo RayCast(
        [In] float argRayOriginX, [In] float argRayOriginY, [In] float argRayOriginZ, [In] float argRayDirX,
        [In] float argRayDirY, [In] float argRayDirZ);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_3DBody Clone();

    void Assign([In][MarshalAs(UnmanagedType.Interface)] IPCB_3DBody argSource);
}

[ComVisible(true), Guid("A73E4765-1B22-471A-ABBC-B94882FCAC1C"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DBodyFace
{
    int PartIndex();

    int FaceIndex();

    int TriangleCount();

    int StartTriangleIndex();

    /// <summary>
    /// The argIndex is local to this face, from 0 to TriangleCount() - 1. The method returns the
    /// body-level triangle index for that position.
    /// </summary>
    int GetTriangleIndex([In] int argIndex);

    void GetTriangleIndices([In] int argIndex, out int argVertex1Index, out int argVertex2Index, out int argVertex3Index);
}
