/*
 * Declares the value types and COM interfaces that carry 3D geometry, render settings and texture
 * data across a native boundary. Most structs use sequential layout with Pack = 1, so their
 * managed layout is byte-exact with no padding. Every enum is byte-sized and has a First/Last pair
 * for loops and range checks. Four IUnknown interfaces give access to raw buffers: vertex and
 * index sources return a TPointerData (address plus size), IVerticesData also returns an
 * IRecordInfo for its fields, and ITextureData is read by item index and mip level, returning a
 * TTextureMipData for each pair.
 */
using System;
using System.Runtime.InteropServices;

namespace F3Dutils;

/// <summary>
/// These interfaces derive only from IUnknown, so native vtable slots follow the declaration order.
/// Reordering or inserting a method shifts every later slot and breaks existing native
/// implementations. The Guid is the identity used when the object is queried for this interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8338FE2E-F0F3-4330-9BA6-3DE75734E4B6")]
public interface IIndicesData
{
    int IndicesCount();

    int IndexSize();

    int PrimCount();

    TPrimitiveType PrimType();

    /// <summary>
    /// Only an address and a Size cross the boundary, and no index bytes are copied into managed
    /// memory. Reading them needs Marshal.Copy or unsafe code, with Size as the bound.
    /// </summary>
    TPointerData data();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E03ECD04-A026-4BA0-929D-789BF13CF9C6")]
public interface IRecordInfo
{
    TFieldInfo GetItem(int argindex);

    int GetSize();

    int Count();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3643BDFB-36C1-4A64-BEA6-04108FDB8F1E")]
public interface ITextureData
{
    TImageFormat Format();

    int ItemCount();

    /// <summary>
    /// Mip counts are queried per item, so each item can report its own number of levels. The data
    /// method then takes that same item index together with a level.
    /// </summary>
    int MipCount([In] int argindex);

    TTextureMipData data([In] int argindex, [In] int argMipLevel);

}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("21518FDC-AE2A-4DAB-BE21-EFC25C669FFC")]
public interface IVerticesData
{
    int VerticesCount();

    /// <summary>
    /// The result is marshalled as a COM interface pointer, so the caller gets a runtime callable
    /// wrapper around the native object rather than a copied struct.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IRecordInfo RecordInfo();

    TPointerData data();
}

/// <summary>
/// With Pack = 1 and two 12-byte TVec3 values, this struct is exactly 24 bytes, min followed by
/// max.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TAABB
{
    public TVec3 min;

    public TVec3 max;
}

/// <summary>
/// With no StructLayout attribute, this struct takes the C# default of sequential layout with
/// default alignment. Six doubles still give 48 bytes, Low followed by High.
/// </summary>
public struct TAABBD
{
    public TVecD3 Low;

    public TVecD3 High;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TAABoundRect
{
    public TVec2 min;

    public TVec2 max;
}

/// <summary>
/// Stored as one byte, with members numbered consecutively from 0, so Depth is 0 and Color is 3.
/// </summary>
public enum TAttachMode : byte
{
    Depth,
    Stencil,
    DepthStencil,
    Color
}

/// <summary>
/// First and Last bracket the enum for loops and range checks. Nothing ties them to the enum
/// automatically, so they must be updated whenever a member is added at either end.
/// </summary>
public static class TAttachModeConsts
{
    public const TAttachMode First = TAttachMode.Depth;

    public const TAttachMode Last = TAttachMode.Color;
}

public enum TBlendFunc : byte
{
    bfZero,
    bfOne,
    bfSrcAlpha,
    bfInvSrcAlpha
}

public static class TBlendFuncConsts
{
    public const TBlendFunc First = TBlendFunc.bfZero;

    public const TBlendFunc Last = TBlendFunc.bfInvSrcAlpha;
}

public enum TBlendOp : byte
{
    boAdd,
    boSub,
    boRevSub,
    boMin,
    boMax
}

public static class TBlendOpConsts
{
    public const TBlendOp First = TBlendOp.boAdd;

    public const TBlendOp Last = TBlendOp.boMax;
}

public enum TCompareFunc : byte
{
    cfNever,
    cfLess,
    cfEqual,
    cfNotEqual,
    cfLessEqual,
    cfGreater,
    cfGreaterEqual,
    cfAlways
}

public static class TCompareFuncConsts
{
    public const TCompareFunc First = TCompareFunc.cfNever;

    public const TCompareFunc Last = TCompareFunc.cfAlways;
}

/// <summary>
/// Values run from ctBool = 0 to ctDouble = 8, so a loop from First to Last visits nine component
/// types.
/// </summary>
public enum TComponentType : byte
{
    ctBool,
    ctByte,
    ctUByte,
    ctShort,
    ctUShort,
    ctInt,
    ctUInt,
    ctFloat,
    ctDouble
}

public static class TComponentTypeConsts
{
    public const TComponentType First = TComponentType.ctBool;

    public const TComponentType Last = TComponentType.ctDouble;
}

/// <summary>
/// The marshaller lays out exactly eight TVec3 values inline, 8 × 12 = 96 bytes. Because the field
/// is a managed array reference, the struct is not blittable and must be marshalled rather than
/// pinned, and a default TCube holds a null array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TCube
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public TVec3[] vects;
}

public enum TCullingMode : byte
{
    cmNone,
    cmCW,
    cmCCW
}

public static class TCullingModeConsts
{
    public const TCullingMode First = TCullingMode.cmNone;

    public const TCullingMode Last = TCullingMode.cmCCW;
}

/// <summary>
/// Five ints packed back to back make a 20-byte record, and the field order is the binary contract.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TDrawIndexedInstancedCommand
{
    public int IndexCount;

    public int InstanceCount;

    public int StartIndex;

    public int BaseVertex;

    public int BaseInstance;
}

/// <summary>
/// Four ints make a 16-byte record with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TDrawInstancedCommand
{
    public int VertexCount;

    public int InstanceCount;

    public int BaseVertex;

    public int BaseInstance;
}

/// <summary>
/// With no StructLayout attribute, this struct uses default sequential layout. Two four-float TQuat
/// values make 32 bytes.
/// </summary>
public struct TDualQuat
{
    public TQuat Real;

    public TQuat Dual;
}

/// <summary>
/// Count comes before the inline array: 4 + 8 (gc) + 16 × 8 (figure) = 140 bytes. The figure array
/// always takes sixteen slots in native form, whatever Count holds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TFigure2D
{
    public int Count;

    public TVec2 gc;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public TVec2[] figure;
}

/// <summary>
/// Six 16-byte TPlane values make 96 bytes, in the field order shown.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TFrustum
{
    public TPlane Left;

    public TPlane Right;

    public TPlane Top;

    public TPlane Bottom;

    public TPlane near_;

    public TPlane far_;
}

/// <summary>
/// Unknown is 0, so a zero-initialised value reads as Unknown. DXT5 is 23, which gives 24 formats
/// from First to Last.
/// </summary>
public enum TImageFormat : byte
{
    Unknown,
    Gray8,
    R3G3B2,
    R8G8,
    R5G6B5,
    A1R5G5B5,
    A4R4G4B4,
    R8G8B8,
    B8G8R8A8,
    R8G8B8A8,
    R16,
    R16G16,
    R16G16B16,
    A16R16G16B16,
    B16G16R16,
    A16B16G16R16,
    R32,
    R32G32,
    R32G32B32,
    A32R32G32B32F,
    A32B32G32R32F,
    DXT1,
    DXT3,
    DXT5
}

public static class TImageFormatConsts
{
    public const TImageFormat First = TImageFormat.Unknown;

    public const TImageFormat Last = TImageFormat.DXT5;
}

public enum TIndexSize : byte
{
    Word,
    DWord
}

public static class TIndexSizeConsts
{
    public const TIndexSize First = TIndexSize.Word;

    public const TIndexSize Last = TIndexSize.DWord;
}

public enum TInitFeatureLevel : byte
{
    iflAny,
    iflDX10_0,
    iflDX10_1,
    iflDX11_0
}

public static class TInitFeatureLevelConsts
{
    public const TInitFeatureLevel First = TInitFeatureLevel.iflAny;

    public const TInitFeatureLevel Last = TInitFeatureLevel.iflDX11_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TLine
{
    public TVec3 dir;

    public TVec3 pnt;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TLineD
{
    public TVecD3 dir;

    public TVecD3 pnt;
}

public enum TMapingUsage : byte
{
    muWriteOnly,
    muReadOnly,
    muReadWrite
}

public static class TMapingUsageConsts
{
    public const TMapingUsage First = TMapingUsage.muWriteOnly;

    public const TMapingUsage Last = TMapingUsage.muReadWrite;
}

/// <summary>
/// Two TVec2 values are stored inline, 16 bytes in native form.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMat2
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public TVec2[] f;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMat3
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public TVec3[] f;
}

/// <summary>
/// Four TVec4 values are stored inline, 4 × 16 = 64 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMat4
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public TVec4[] f;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMatD3
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public TVecD3[] f;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMatD4
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public TVecD4[] f;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TMaterial
{
    public TVec4 diffuse;

    public TVec4 specular;

    public TVec4 ambient;

    public TVec4 emissive;
}

/// <summary>
/// Two TMat3 values of 36 bytes each plus a 16-byte TAABoundRect make 88 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TOOBoundRect
{
    public TMat3 FTransform;

    public TMat3 FUnTransform;

    public TAABoundRect aabr;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TPlane
{
    public float A;

    public float B;

    public float C;

    public float D;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TPlaneD
{
    public double A;

    public double B;

    public double C;

    public double D;
}

/// <summary>
/// The size depends on process bitness. IntPtr is 4 or 8 bytes, so with Pack = 1 this struct is 8
/// bytes in a 32-bit process and 12 in a 64-bit one, and the native side must use the same pointer
/// width.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TPointerData
{
    public IntPtr data;

    public int Size;
}

/// <summary>
/// Values run from ptPoints = 0 to ptTriangleStrip_Adj = 8.
/// </summary>
public enum TPrimitiveType : byte
{
    ptPoints,
    ptLines,
    ptLineStrip,
    ptTriangles,
    ptTriangleStrip,
    ptLines_Adj,
    ptLineStrip_Adj,
    ptTriangles_Adj,
    ptTriangleStrip_Adj
}

public static class TPrimitiveTypeConsts
{
    public const TPrimitiveType First = TPrimitiveType.ptPoints;

    public const TPrimitiveType Last = TPrimitiveType.ptTriangleStrip_Adj;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TQuat
{
    public float x;

    public float y;

    public float z;

    public float w;
}

/// <summary>
/// Pack = 1 leaves the byte-sized enums unpadded. The three filter bytes sit at offsets 0–2,
/// Anisotropy at 3, Wrap_X and Wrap_Y at 7 and 8, and Border at 9, for 25 bytes in total. Any
/// alignment would move every later field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TSamplerInfo
{
    public TTextureFilter MinFilter;

    public TTextureFilter MagFilter;

    public TTextureFilter MipFilter;

    public int Anisotropy;

    public TTextureWrap Wrap_X;

    public TTextureWrap Wrap_Y;

    public TVec4 Border;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TSphere
{
    public TVec3 pnt;

    public float rad;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TSquare2D
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public TVec2[] vects;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TSquare3D
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public TVec3[] vects;
}

public enum TStencilAction : byte
{
    saKeep,
    saSet,
    saZero,
    saInvert,
    saInc,
    saDec,
    saIncWrap,
    saDecWrap
}

public static class TStencilActionConsts
{
    public const TStencilAction First = TStencilAction.saKeep;

    public const TStencilAction Last = TStencilAction.saDecWrap;
}

public enum TTextureFilter : byte
{
    tfNone,
    tfNearest,
    tfLinear
}

public static class TTextureFilterConsts
{
    public const TTextureFilter First = TTextureFilter.tfNone;

    public const TTextureFilter Last = TTextureFilter.tfLinear;
}

/// <summary>
/// Width, Height and Level sit at offsets 0, 4 and 8, and the address starts at 12. The struct is
/// therefore 16 bytes in a 32-bit process and 20 in a 64-bit one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TTextureMipData
{
    public int Width;

    public int Height;

    public int Level;

    public IntPtr data;
}

/// <summary>
/// twRepeat is 0, so a zero-initialised sampler field means repeat.
/// </summary>
public enum TTextureWrap : byte
{
    twRepeat,
    twMirror,
    twClamp,
    twClampToEdge
}

public static class TTextureWrapConsts
{
    public const TTextureWrap First = TTextureWrap.twRepeat;

    public const TTextureWrap Last = TTextureWrap.twClampToEdge;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TTriangle
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public TVec3[] vects;
}

/// <summary>
/// Each vector struct is packed, so its size is the component size times the count. For example,
/// TVec2 is 8 bytes, TVecD3 is 24 and TVecS3 is 6, and these sizes add up in the composite structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVec2
{
    public float x;

    public float y;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVec3
{
    public float x;

    public float y;

    public float z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVec4
{
    public float x;

    public float y;

    public float z;

    public float w;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecB2
{
    public byte x;

    public byte y;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecB3
{
    public byte x;

    public byte y;

    public byte z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecB4
{
    public byte x;

    public byte y;

    public byte z;

    public byte w;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecD2
{
    public double x;

    public double y;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecD3
{
    public double x;

    public double y;

    public double z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecD4
{
    public double x;

    public double y;

    public double z;

    public double w;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecI2
{
    public int x;

    public int y;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecI3
{
    public int x;

    public int y;

    public int z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecI4
{
    public int x;

    public int y;

    public int z;

    public int w;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecS2
{
    public short x;

    public short y;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecS3
{
    public short x;

    public short y;

    public short z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TVecS4
{
    public short x;

    public short y;

    public short z;

    public short w;
}

/// <summary>
/// This layout holds four bytes in Y0, U0, Y1, V0 order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TYUY2Color
{
    public byte Y0;

    public byte U0;

    public byte Y1;

    public byte V0;
}

/// <summary>
/// Four floats make 16 bytes, in the order Left, Top, Right, Bottom.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TengRect
{
    public float Left;

    public float Top;

    public float Right;

    public float Bottom;
}

/// <summary>
/// Four ints make a 16-byte record with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TengVideoMode
{
    public int Width;

    public int Height;

    public int Bits;

    public int Frequency;
}
