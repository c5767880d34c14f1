/*
 * Converts colors between a packed 32-bit layer color and a WPF Color, and reads or changes their
 * alpha byte and lightness. Packing goes through the private PcbColor struct, whose byte fields
 * share memory with one uint. The class also sorts board layers into display categories and
 * reports a rigid-flex state of the current board.
 */
using System;
using PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	public static class PcbHelper
	{
		/// <summary>
		/// Reads r, g and b from the low three bytes of the uint and always returns an opaque
		/// color; on a little-endian machine, 0x00FF8040 gives R=0x40, G=0x80, B=0xFF.
		/// </summary>
		public static System.Windows.Media.Color PcbToWpfColor(this uint pcbColor)
		{
			PcbColor color = new PcbColor { pcb = pcbColor };
			return System.Windows.Media.Color.FromArgb(0xFF, color.r, color.g, color.b);
		}

		/// <summary>
		/// Writes alpha as 0, so the WPF alpha is dropped; R=0x40, G=0x80, B=0xFF packs to
		/// 0x00FF8040.
		/// </summary>
		public static uint WpfToPcbColor(this System.Windows.Media.Color wpfColor)
		{
			PcbColor color = new PcbColor {
				r = wpfColor.R,
				g = wpfColor.G,
				b = wpfColor.B,
				a = 0
			};

			return color.pcb;
		}

		public static byte GetAlpha(uint pcbColor)
		{
			PcbColor color = new PcbColor { pcb = pcbColor };
			return color.a;
		}

		/// <summary>
		/// Replaces only the top byte and keeps the three color bytes as they are.
		/// </summary>
		public static uint SetAlpha(uint pcbColor, byte alpha)
		{
			PcbColor color = new PcbColor {pcb = pcbColor};
			color.a = alpha;
			return color.pcb;
		}

		/// <summary>
		/// Scales each channel and caps it at 255: coefficient 1.5 turns R=100 into 150 and R=200
		/// into 255; the result is opaque.
		/// </summary>
		public static System.Windows.Media.Color ChangeLightness(System.Windows.Media.Color color, float coefficient)
		{
			return System.Windows.Media.Color.FromRgb(((byte)(Math.Min(color.R * coefficient, 255f))),
				((byte)(Math.Min(color.G * coefficient, 255f))),
				((byte)(Math.Min(color.B * coefficient, 255f))));
		}

		/// <summary>
		/// Works on the bytes in machine order and writes 0 into the fourth byte, so any alpha set
		/// with SetAlpha is cleared.
		/// </summary>
		public static uint ChangeLightness(uint pcbColor, float coefficient)
		{
			byte[] rgb = BitConverter.GetBytes(pcbColor);
			var newColor = BitConverter.ToUInt32(new[]
			{
				(byte) (Math.Min(rgb[0] * coefficient, 255f)),
				(byte) (Math.Min(rgb[1] * coefficient, 255f)),
				(byte) (Math.Min(rgb[2] * coefficient, 255f)),
				(byte) 0
			}, 0);
			return newColor;
		}

		public static TLayerCategory GetLayerCategory(V7_Layer v7layer)
		{
			// Coverlay outline is tested first, so such a layer is put in mask layers even if it
			// is also a signal or mechanical layer.
			if(v7layer.IsCoverlayOutlineLayer())
				return TLayerCategory.eCategoryMaskLayers;

			if (v7layer.IsSignalLayer())
				return TLayerCategory.eCategorySignalLayers;
				
			if (v7layer.IsInternalPlaneLayer())
				return TLayerCategory.eCategoryInternalPlanes;

			if (v7layer.IsMechanicalLayer() && !v7layer.IsCoverlayOutlineLayer())
				return TLayerCategory.eCategoryMechanicalLayers;

			// A misc layer that matches none of these checks falls through to system layers, as
			// does any layer that no test matches.
			if (v7layer.IsMiscLayer())
			{
				if (v7layer.IsPasteMaskLayer())
					return TLayerCategory.eCategoryMaskLayers;

				if (v7layer.IsSolderMaskLayer())
					return TLayerCategory.eCategoryMaskLayers;

				if (v7layer.IsOverlayLayer())
					return TLayerCategory.eCategorySilkscreenLayers;

				if (v7layer.IsKeepOutLayer() || v7layer.IsMultiLayer() || v7layer.IsDrillGuide() || v7layer.IsDrillDrawing())
					return TLayerCategory.eCategoryOtherLayers;

				if (v7layer.IsBackGroundLayer())
					return TLayerCategory.eCategoryNone;
			}

			return TLayerCategory.eCategorySystemLayers;
		}

		public static bool RigidFlex20()
		{
			// False when there is no PCB server, no current board, or a board that does not
			// implement IPCB_BoardEx2.
			return GlobalVars.PCBServer?.GetCurrentPCBBoard() is RT_PCB.IPCB_BoardEx2 board && board.GetState_RigidFlexAdvanced();
		}

		/// <summary>
		/// Explicit layout lays r, g, b and a over the four bytes of pcb, so writing either view
		/// changes the other.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
		private struct PcbColor
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			public byte r;
			[System.Runtime.InteropServices.FieldOffset(1)]
			public byte g;
			[System.Runtime.InteropServices.FieldOffset(2)]
			public byte b;
			[System.Runtime.InteropServices.FieldOffset(3)]
			public byte a;

			[System.Runtime.InteropServices.FieldOffset(0)]
			public uint pcb;
		}
	}
}
