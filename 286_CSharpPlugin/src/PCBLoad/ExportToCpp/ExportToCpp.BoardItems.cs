/*
 * Declares flat, byte-packed records that describe a board for passing across a native interop
 * boundary: components with their 3D bodies, copper geometry parts, holes, layers, nets, regions
 * and region mates. Every struct here uses sequential layout with Pack = 1, so fields sit in
 * declaration order with no padding, and the native declarations must match them field for field.
 * Lists are reached through IntPtr fields, most of them paired with a preceding Int32 count, and
 * nested records such as contours and points are reached the same way. IntPtr is 4 or 8 bytes
 * depending on process bitness, so any struct that holds one changes size between 32-bit and
 * 64-bit builds.
 */
using System;
using System.Runtime.InteropServices;

namespace CSharpPlugin.PCBLoad.ExportToCpp
{
	/// <summary>
	/// The four Str fields, Transform and Origin are bare pointers with no count beside them, so
	/// this record does not describe their extent. Each body list pairs a count with its pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponent
	{
		public int InternalUID;
		public IntPtr DesignatorStr;
		public IntPtr SourceDesignatorStr;
		public IntPtr SourceUniqueIdStr;
		public IntPtr UniqueIdHandleStr;
		public IntPtr Transform;
		public Int32 RegionID;
		/// <summary>
		/// The flags are single Byte fields rather than bool. By default bool marshals as a 4-byte
		/// value, which would shift every later field.
		/// </summary>
		public Byte IsVisible;
		public Byte IsLocked;
		public Byte IsSelected;
		public Byte IsTransparent;
		public Int32 CylindersCount;
		public IntPtr Cylinders;
		public Int32 SpheresCount;
		public IntPtr Spheres;
		public Int32 ExtrudesCount;
		public IntPtr Extrudes;
		public Int32 GenericsCount;
		public IntPtr Generics;
		public IntPtr Origin;
	};

	/// <summary>
	/// In a 64-bit process this is 4+4+4+4+8 = 24 bytes. In a 32-bit process it is 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponentBodyCylinder
	{
		public Int32 Radius;
		public Int32 Height;
		public UInt32 Color;
		public Single Opacity;
		public IntPtr Transform;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponentBodyExtruded
	{
		public Int32 SegmentsCount;
		public IntPtr Segments;
		public Int32 MinZ;
		public Int32 MaxZ;
		public UInt32 Color;
		public Single Opacity;
		public IntPtr Transform;
	};

	/// <summary>
	/// Six Int32 fields and two Single fields with no pointers make a fixed 32 bytes, so entry i of
	/// a contiguous segment array starts at byte i*32.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponentBodyExtrudedShapeSegment
	{
		public Int32 Kind;
		public Int32 Vx;
		public Int32 Vy;
		public Int32 Cx;
		public Int32 Cy;
		public Int32 Radius;
		public Single Angle1;
		public Single Angle2;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponentBodyGeneric
	{
		public UInt32 ModelID;
		public IntPtr Transform;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardComponentBodySphere
	{
		public Int32 Radius;
		public UInt32 Color;
		public Single Opacity;
		public IntPtr Transform;
	};

	/// <summary>
	/// Holds four independent part lists. Each list is an Int32 count followed by its pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryItem
	{
		public Int32 InternalNetUID;
		public Int32 InternalLayerID;
		public Int32 RegionID;
		public Int32 UnisCount;
		public IntPtr Unis;
		public Int32 ArcsCount;
		public IntPtr Arcs;
		public Int32 PolisCount;
		public IntPtr Polis;
		public Int32 TracksCount;
		public IntPtr Tracks;
	};

	/// <summary>
	/// Position, angle, radius and width fields are Single, while the Z bounds are Int32. That
	/// gives 6×4 + 2×4 = 32 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryItemPartArc
	{
		public Single ArgCenterX;
		public Single ArgCenterY;
		public Single ArgngleStart;
		public Single ArgngleEnd;
		public Single ArgRadius;
		public Single ArgWidth;
		public Int32 ArgLowZ;
		public Int32 ArgHighZ;
	};

	/// <summary>
	/// IsCore and Outline are Int32, so each takes four bytes, unlike the one-byte flags in the
	/// component, layer and net records.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryItemPartPoly
	{
		public Int32 IndicesCount;
		public IntPtr Indices;
		public Int32 VerticesCount;
		public IntPtr Vertices;
		public Int32 IsCore;
		public Int32 Outline;
		public Int32 ArgLowZ;
		public Int32 ArgHighZ;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryItemPartTrack
	{
		public Int32 PointFromX;
		public Int32 PointFromY;
		public Int32 PointToX;
		public Int32 PointToY;
		public Int32 Width;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryItemPartUni
	{
		public Single ArgPosX;
		public Single ArgPosY;
		public Single ArgDirX;
		public Single ArgDirY;
		public Single ArgSizeX;
		public Single ArgSizeY;
		public Single ArgRadius;
		public Int32 ArgLowZ;
		public Int32 ArgHighZ;
	};

	/// <summary>
	/// Two Singles, 8 bytes per point.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardGeometryPointF
	{
		public Single X;
		public Single Y;
	};

	/// <summary>
	/// All fourteen fields are four bytes wide, the Single Rotation included, so a hole record is
	/// 56 bytes. Its flags IsPlated and IsVia are Int32.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardHole
	{
		public Int32 LocationX;
		public Int32 LocationY;
		public Single Rotation;
		public Int32 Diameter;
		public Int32 SizeX;
		public Int32 SizeY;
		public Int32 HoleType;
		public Int32 IsPlated;
		public Int32 RegionID;
		public Int32 InternalNetUID;
		public Int32 IsVia;
		public Int32 StartLayerV7ID;
		public Int32 EndLayerV7ID;
		public Int32 ViaType;
	};

	/// <summary>
	/// Nine four-byte fields plus three Byte flags give 39 bytes with Pack = 1. Default packing
	/// would pad this to 40.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardLayer
	{
		public Int32 LayerType;
		public Int32 LayerPosition;
		public Int32 InternalUID;
		public UInt32 V6LayerID;
		public Int32 Thickness;
		public Int32 TopZ;
		public Int32 BottomZ;
		public UInt32 Color;
		public Int32 InvertedGeometry;
		public Byte IsVisible;
		public Byte IsLocked;
		public Byte IsSelected;
	};

	/// <summary>
	/// NetName is an Int32, not a pointer. With three trailing Byte flags the record is 11 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardNet
	{
		public Int32 NetName;
		public Int32 InternalBMBANetID;
		public Byte IsVisible;
		public Byte IsLocked;
		public Byte IsSelected;
	};

	/// <summary>
	/// The first eleven fields match ExportedPCBBoardRegionC3D in order and type, so that record is
	/// a leading prefix of this one. StackID and Priority are appended after them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardRegion
	{
		public Int32 InternalUID;
		public Int32 ContoursCount;
		public IntPtr Contours;
		public Int32 TopZ;
		public Int32 BottomZ;
		public Int32 LockedIn3D;
		public Int32 LayersCount;
		public IntPtr LayerUIDs;
		public Int32 IsFlex;
		public Int32 BendingLinesCount;
		public IntPtr BendlingLines;
		/// <summary>
		/// An 8-byte field. Pack = 1 lets it start at an offset that is not a multiple of 8.
		/// </summary>
		public Int64 StackID;
		public Int32 Priority;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardRegionC3D
	{
		public Int32 InternalUID;
		public Int32 ContoursCount;
		public IntPtr Contours;
		public Int32 TopZ;
		public Int32 BottomZ;
		public Int32 LockedIn3D;
		public Int32 LayersCount;
		public IntPtr LayerUIDs;
		public Int32 IsFlex;
		public Int32 BendingLinesCount;
		public IntPtr BendlingLines;
	};

	/// <summary>
	/// Refers to the two regions by InternalUID values rather than by pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBBoardRegionsMate
	{
		public Int32 RegionAInternalUID;
		public Int32 RegionBInternalUID;
		public Int32 Point1X;
		public Int32 Point1Y;
		public Int32 Point2X;
		public Int32 Point2Y;
	};

	/// <summary>
	/// Points is paired with PointsCount. For 8-byte ExportedPCBPoint2D entries, a contour of 4
	/// points spans 32 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBContour
	{
		public Int32 PointsCount;
		public IntPtr Points;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ExportedPCBPoint2D
	{
		public Int32 X;
		public Int32 Y;
	};

}
