/*
 * Holds single-bit masks for three separate primitive flag fields, plus process-wide scratch
 * values. Each group is a run of powers of two from 1 upward; the first and third cover 16 bits
 * and the second covers 8. Each constant has the smallest C# type that holds it, so 128 is byte
 * rather than sbyte and 32768 is ushort rather than short. Masks combine with bitwise OR:
 * selectedBitMask | moveableBitMask is 80.
 */
namespace Melnotro.Pcb.DataModel.Primitives
{
	internal static class PrimitiveFlags
	{
		public const sbyte miscFlag3BitMask = 1;

		public const sbyte miscFlag1BitMask = 2;

		public const sbyte miscFlag2BitMask = 4;

		public const sbyte dRCErrorBitMask = 8;

		public const sbyte selectedBitMask = 16;

		public const sbyte usedBitMask = 32;

		public const sbyte moveableBitMask = 64;

		public const byte enableDrawBitMask = 128;

		public const short globalEditAllowedBitMask = 256;

		public const short polygonOutlineBitMask = 512;

		public const short tempLockedBitMask = 1024;

		public const short testPoint_TopBitMask = 2048;

		public const short keepoutBitMask = 4096;

		public const short testPoint_BottomBitMask = 8192;

		public const short tearDropBitMask = 16384;

		public const ushort userRoutedBitMask = 32768;

		/// <summary>
		/// This second field's masks start again at 1, so they must be tested only against that
		/// field, never against the first.
		/// </summary>
		public const sbyte kBitfield2InBoardBitMask = 1;

		public const sbyte kBitfield2InPolygonBitMask = 2;

		public const sbyte kBitfield2InPolygonUnshelvingBitMask = 4;

		public const sbyte kBitfield2InComponentBitMask = 8;

		public const sbyte kBitfield2InNetBitMask = 16;

		public const sbyte kBitfield2InCoordinateBitMask = 32;

		public const sbyte kBitfield2InDimensionBitMask = 64;

		public const byte kBitField2WasInBoard = 128;

		/// <summary>
		/// Third field, again restarting at 1 and running to bit 15.
		/// </summary>
		public const sbyte kBitField3NotEnabled_Direct = 1;

		public const sbyte kBitField3TentingTop = 2;

		public const sbyte kBitField3TentingBottom = 4;

		public const sbyte kBitField3NotEnabled_vNet = 8;

		public const sbyte kBitField3NotEnabled_vPolygon = 16;

		public const sbyte kBitField3NotEnabled_vComponent = 32;

		public const sbyte kBitField3NotEnabled_vCoordinate = 64;

		public const byte kBitField3NotEnabled_vDimension = 128;

		public const short kBitField3DrawAsPreview = 256;

		public const short kBitField3IsPreRoute = 512;

		public const short kBitField3DangingEnd1 = 1024;

		public const short kBitField3DangingEnd2 = 2048;

		public const short kBitField3ForceHollowDashedDraw = 4096;

		public const short kBitField3DynamicDraw = 8192;

		public const short kBitField3ForceHollowHatchDraw = 16384;

		public const ushort kBitField3InBackground = 32768;

		/// <summary>
		/// Index n gives 1 &lt;&lt; n, so entry 3 is 8; indexes run 0 to 7.
		/// </summary>
		public static readonly byte[] kSelectionMemoryMask = new byte[8] { 1, 2, 4, 8, 16, 32, 64, 128 };

		/// <summary>
		/// These statics are shared by every caller in the process, with no synchronization.
		/// </summary>
		public static int minPaintX;

		public static int minPaintY;

		public static int maxPaintX;

		public static int maxPaintY;

		public static Melnotro.Pcb.DataModel.Wrappers.Primitive foundPrim;

		public static int ScratchIndex;

		public static int minSelX;

		public static int minSelY;

		public static int maxSelX;

		public static int maxSelY;
	}
}
