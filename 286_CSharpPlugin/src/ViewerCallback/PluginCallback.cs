/*
 * Declares byte-packed value types and result enums exchanged with native viewer code through
 * interop. They cover matrices and points, collisions, mating pairs and settings, selections,
 * distance measurements, camera and section state, raycast hits and glyph data.
 * ImportedViewerCallback gathers them into one record: mating settings, camera and section state
 * are embedded by value, while other data is reached through IntPtr fields, several paired with a
 * preceding count. Sequential layout with Pack = 1 puts fields in declaration order with no
 * padding, so native definitions must match field for field. Structs holding IntPtr change size
 * between 32-bit and 64-bit processes.
 */
using System;
using System.Runtime.InteropServices;

namespace CSharpPlugin.ViewerCallback
{
	//-Math

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedTransform4x4
	{
		public float M00;
		public float M01;
		public float M02;
		public float M03;

		public float M10;
		public float M11;
		public float M12;
		public float M13;

		public float M20;
		public float M21;
		public float M22;
		public float M23;

		public float M30;
		public float M31;
		public float M32;
		public float M33;
	}

	/// <summary>
	/// Three doubles, 24 bytes. Points use double while ImportedTransform4x4 uses float.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedPoint3D
	{
		public double X;
		public double Y;
		public double Z;
	}

	/// <summary>
	/// Four ImportedPoint3D values held inline make 96 bytes, with no pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Position
	{
		public ImportedPoint3D Location;
		public ImportedPoint3D AxisX;
		public ImportedPoint3D AxisY;
		public ImportedPoint3D AxisZ;
	}

	//-Math

	// Check collision

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedCollidedItem
	{
		public int SuperassemblyUID;
		public int ComponentUID;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedCollision
	{
		public ImportedCollidedItem ItemA;
		public ImportedCollidedItem ItemB;
	}

	/// <summary>
	/// A 4-byte UID followed by the 64-byte matrix inline, 68 bytes per record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedCompTransformation
	{
		public int ComponentUID;
		public ImportedTransform4x4 Transform;
	}

	/// <summary>
	/// This struct's own matrix is inline, while CompTransformations is a pointer sized by
	/// CompTransformationsCount. Read as 68-byte ImportedCompTransformation entries, a count of 3
	/// spans 204 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedSasTransformation
	{
		public int SasUID;
		public ImportedTransform4x4 Transform;
		public int CompTransformationsCount;
		public IntPtr CompTransformations;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedMatingSettings
	{
		public double XOffset;
		public double YOffset;
		public double ZOffset;
		public double Rotation;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedMatingItem
	{
		public int SuperassemblyUID;
		public int ComponentUID;
		public int FaceNum;
		public int FaceGlyphIndex;
	}

	/// <summary>
	/// The three trailing enum fields marshal at the width of each enum's underlying type, so
	/// changing those enums' declarations alters this layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedMatingResultPair
	{
		public int MateID;
		public ImportedMatingSettings Settings;
		public ImportedMatingItem ItemA;
		public ImportedMatingItem ItemB;
		public CSharpPlugin.Parts.Matings.MatingPair.MateEnvironment Environment;
		public CSharpPlugin.Parts.Matings.MatingPair.MateType Type;
		public CSharpPlugin.Parts.Matings.MatingPair.MateOrientation Orientation;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedSelection
	{
		public int SuperassemblyUID;
		public int ComponentUID;
		public int FaceNum;
		public int FaceGlyphIndex;
		public int TypeOfSelection;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedDistanceItem
	{
		public int SuperassemblyUID;
		public int ComponentUID;
		public int FaceNum;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedMeasureDistanceResult
	{
		public int Result;
		public ImportedDistanceItem ItemA;
		public ImportedDistanceItem ItemB;
		public double Distance;
		public ImportedPoint3D P0;
		public ImportedPoint3D P1;
	}

	// Check collision

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedCheckCollisionsResult
	{
		public int Result;
		public int CollisionsCount;
		public IntPtr Collisions;
	}

	/// <summary>
	/// Three points plus a State enum, which uses the default int underlying type: 3×24 + 4 = 76
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedCameraState
	{
		public ImportedPoint3D Origin;
		public ImportedPoint3D At;
		public ImportedPoint3D Up;
		public State State;
	}

	/// <summary>
	/// None is 0, so a zero-filled camera record reads as None.
	/// </summary>
	public enum State
	{
		None = 0,
		Rotating = 1,
		Zooming = 2,
		Panning = 3,
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedSectionState
	{
		public ImportedPoint3D Position;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedRaycastHit
	{
		public int Result;
		public int SuperassemblyUID;
		public int ComponentUID;
		public ImportedPoint3D Point;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GlyphInfo
	{
		public int SuperassemblyId;
		public int ComponentId;
		public int FaceNum;
		public int GlyphNum;
	}

	/// <summary>
	/// Embedded structs such as Camera and Section are copied with the record, whereas pointer
	/// fields carry only addresses. ImportedMatingResultPair, ImportedMeasureDistanceResult,
	/// ImportedCheckCollisionsResult, ImportedHitInfo, GlyphPosition and GlyphInfo have no count
	/// beside them. SasTransformations, Selections, Messages, DeletedMates and CommonIntArray each
	/// follow their count.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImportedViewerCallback
	{
		public int SasTransformationsCount;
		public IntPtr SasTransformations;
		public IntPtr ImportedMatingResultPair;
		public ImportedMatingSettings ImportedMatingSettings;
		public int ImportedCommonIntResultA;
		public int ImportedCommonIntResultB;
		public int ImportedCommonIntResultC;
		public double ImportedCommonDoubleResultA;
		public double ImportedCommonDoubleResultB;
		public double ImportedCommonDoubleResultC;
		public int SelectionCount;
		public IntPtr Selections;
		public IntPtr ImportedMeasureDistanceResult;
		public IntPtr ImportedCheckCollisionsResult;
		public int MessagesCount;
		public IntPtr Messages;
		public ImportedCameraState Camera;
		public ImportedSectionState Section;
		public int DeletedMatesCount;
		public IntPtr DeletedMates;
		public int CommonIntArraySize;
		public IntPtr CommonIntArray;
		public IntPtr ImportedHitInfo;
		public IntPtr GlyphPosition;
		public IntPtr GlyphInfo;
	}

	/// <summary>
	/// SUCCESS is 0 in each of the four result enums in this file, so a zero value reads as
	/// success.
	/// </summary>
	public enum MatingResult
	{
		SUCCESS = 0,
		WRONG_SELECTIONS_COUNT = 1,
		UNKNOWN_FACETYPE_SELECTED = 2,
		DIFFERENT_FACETYPES_SELECTED = 3,
		UNKNOWN_ERROR = 4,
	}

	public enum MeasureDistanceResultCode
	{
		SUCCESS = 0,
		WRONG_PARTS_COUNT = 1,
		UNKNOWN_ERROR = 2,
	}

	public enum CheckCollisionsResultCode
	{
		SUCCESS = 0,
		UNKNOWN_ERROR = 1,
	}

	public enum ResultCode
	{
		SUCCESS = 0,
		BEND_ERROR = 1,
		CRASH = 2,
		UNKNOWN_ERROR = 3,
	}

	/// <summary>
	/// Starts at 1 and has no zero member, so default(CallbackMessage) is 0 and matches no named
	/// value.
	/// </summary>
	public enum CallbackMessage
	{
		CANNOT_MAKE_MATE = 1,
		CANNOT_CANCEL_MATE = 2,
		CANNOT_TUNE_MATE = 3,
	}

	/// <summary>
	/// Unknown is 0. The six axis directions run 1 to 6, in positive/negative pairs for X, Y, then
	/// Z.
	/// </summary>
	public enum FixedDirection
	{
		Unknown = 0,
		PositiveX = 1,
		NegativeX = 2,
		PositiveY = 3,
		NegativeY = 4,
		PositiveZ = 5,
		NegativeZ = 6,
	}
}
