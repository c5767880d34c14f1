/*
 * Byte-backed enumerations for unit display styles, layer identifiers, plot layer identifiers and
 * zero-suppression modes, each paired with a static class of First and Last constants. Every
 * enumeration numbers its members contiguously from 0, so the two constants bound a loop or a
 * range check over all members, and every value fits in one byte.
 */
namespace Pcbtypes
{
	/// <summary>
	/// Three unit styles valued 0 to 2, so (int)Last - (int)First + 1 gives 3 members.
	/// </summary>
	public enum TUnitStyle : byte
	{
		eNoUnits = 0,
		eYesUnits = 1,
		eParenthUnits = 2,
	}
	public static class TUnitStyleConsts
	{
		public const TUnitStyle First = TUnitStyle.eNoUnits;
		public const TUnitStyle Last = TUnitStyle.eParenthUnits;
	}

	/// <summary>
	/// Layer identifiers 0 to 42, 43 members in all. The fourteen mid layers occupy 2 to 15, so
	/// eV3MidLayerN has the value N + 1; for example eV3MidLayer7 is 8.
	/// </summary>
	public enum TV3Layer : byte
	{
		eV3IgnoreLayer = 0,
		eV3TopLayer = 1,
		eV3MidLayer1 = 2,
		eV3MidLayer2 = 3,
		eV3MidLayer3 = 4,
		eV3MidLayer4 = 5,
		eV3MidLayer5 = 6,
		eV3MidLayer6 = 7,
		eV3MidLayer7 = 8,
		eV3MidLayer8 = 9,
		eV3MidLayer9 = 10,
		eV3MidLayer10 = 11,
		eV3MidLayer11 = 12,
		eV3MidLayer12 = 13,
		eV3MidLayer13 = 14,
		eV3MidLayer14 = 15,
		eV3BottomLayer = 16,
		eV3TopOverlay = 17,
		eV3BottomOverlay = 18,
		eV3TopPaste = 19,
		eV3BottomPaste = 20,
		eV3TopSolder = 21,
		eV3BottomSolder = 22,
		eV3InternalPlane1 = 23,
		eV3InternalPlane2 = 24,
		eV3InternalPlane3 = 25,
		eV3InternalPlane4 = 26,
		eV3DrillGuide = 27,
		eV3KeepOutLayer = 28,
		eV3Mechanical1 = 29,
		eV3Mechanical2 = 30,
		eV3Mechanical3 = 31,
		eV3Mechanical4 = 32,
		eV3DrillDrawing = 33,
		eV3MultiLayer = 34,
		eV3ConnectLayer = 35,
		eV3BackGroundLayer = 36,
		eV3DRCErrorLayer = 37,
		eV3HighlightLayer = 38,
		eV3GridColor1 = 39,
		eV3GridColor10 = 40,
		eV3PadHoleLayer = 41,
		eV3ViaHoleLayer = 42,
	}
	public static class TV3LayerConsts
	{
		public const TV3Layer First = TV3Layer.eV3IgnoreLayer;
		public const TV3Layer Last = TV3Layer.eV3ViaHoleLayer;
	}

	/// <summary>
	/// Plot layer identifiers 0 to 53. Values 0 to 26 match TV3Layer number for number, but from 27
	/// on the drill guide and the drill drawing each take ten entries, so later members drift
	/// apart: eV3KeepOutLayer is 28 while eV3KeepOutLayerPlot is 37. A numeric cast between the two
	/// enumerations keeps its meaning only up to 26.
	/// </summary>
	public enum TV3PlotLayer : byte
	{
		eV3NullPlot = 0,
		eV3TopLayerPlot = 1,
		eV3MidLayer1Plot = 2,
		eV3MidLayer2Plot = 3,
		eV3MidLayer3Plot = 4,
		eV3MidLayer4Plot = 5,
		eV3MidLayer5Plot = 6,
		eV3MidLayer6Plot = 7,
		eV3MidLayer7Plot = 8,
		eV3MidLayer8Plot = 9,
		eV3MidLayer9Plot = 10,
		eV3MidLayer10Plot = 11,
		eV3MidLayer11Plot = 12,
		eV3MidLayer12Plot = 13,
		eV3MidLayer13Plot = 14,
		eV3MidLayer14Plot = 15,
		eV3BottomLayerPlot = 16,
		eV3TopOverlayPlot = 17,
		eV3BottomOverlayPlot = 18,
		eV3TopPastePlot = 19,
		eV3BottomPastePlot = 20,
		eV3TopSolderPlot = 21,
		eV3BottomSolderPlot = 22,
		eV3InternalPlane1Plot = 23,
		eV3InternalPlane2Plot = 24,
		eV3InternalPlane3Plot = 25,
		eV3InternalPlane4Plot = 26,
		eV3DrillGuide_Top_BottomPlot = 27,
		eV3DrillGuide_Top_Mid1Plot = 28,
		eV3DrillGuide_Mid2_Mid3Plot = 29,
		eV3DrillGuide_Mid4_Mid5Plot = 30,
		eV3DrillGuide_Mid6_Mid7Plot = 31,
		eV3DrillGuide_Mid8_Mid9Plot = 32,
		eV3DrillGuide_Mid10_Mid11Plot = 33,
		eV3DrillGuide_Mid12_Mid13Plot = 34,
		eV3DrillGuide_Mid14_BottomPlot = 35,
		eV3DrillGuide_SpecialPlot = 36,
		eV3KeepOutLayerPlot = 37,
		eV3Mechanical1Plot = 38,
		eV3Mechanical2Plot = 39,
		eV3Mechanical3Plot = 40,
		eV3Mechanical4Plot = 41,
		eV3DrillDrawing_Top_BottomPlot = 42,
		eV3DrillDrawing_Top_Mid1Plot = 43,
		eV3DrillDrawing_Mid2_Mid3Plot = 44,
		eV3DrillDrawing_Mid4_Mid5Plot = 45,
		eV3DrillDrawing_Mid6_Mid7Plot = 46,
		eV3DrillDrawing_Mid8_Mid9Plot = 47,
		eV3DrillDrawing_Mid10_Mid11Plot = 48,
		eV3DrillDrawing_Mid12_Mid13Plot = 49,
		eV3DrillDrawing_Mid14_BottomPlot = 50,
		eV3DrillDrawing_SpecialPlot = 51,
		eV3TopPadMasterPlot = 52,
		eV3BottomPadMasterPlot = 53,
	}
	public static class TV3PlotLayerConsts
	{
		public const TV3PlotLayer First = TV3PlotLayer.eV3NullPlot;
		public const TV3PlotLayer Last = TV3PlotLayer.eV3BottomPadMasterPlot;
	}

	/// <summary>
	/// No member suppresses both leading and trailing zeroes at once; a value picks exactly one of
	/// the three modes, 0 to 2.
	/// </summary>
	public enum TZeroesMode : byte
	{
		eKeepLeadingAndTrailingZeroes = 0,
		eSuppressLeadingZeroes = 1,
		eSuppressTrailingZeroes = 2,
	}
	public static class TZeroesModeConsts
	{
		public const TZeroesMode First = TZeroesMode.eKeepLeadingAndTrailingZeroes;
		public const TZeroesMode Last = TZeroesMode.eSuppressTrailingZeroes;
	}
}
