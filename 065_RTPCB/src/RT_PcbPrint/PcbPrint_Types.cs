/*
 * Declares byte-backed enumerations for the PCB print area, print-out layer kinds and print-out
 * kinds. Each enum is paired with a static class whose First and Last constants give the inclusive
 * bounds of its range.
 */
#pragma warning disable CS1591

namespace RT_PcbPrint
{
	public enum TPCBPrintArea : byte
	{
		ePCBPrintArea_DesignExtent = 0,
		ePCBPrintArea_SpecificArea = 1,
	}
	public static class TPCBPrintAreaConsts
	{
		public const TPCBPrintArea First = TPCBPrintArea.ePCBPrintArea_DesignExtent;
		public const TPCBPrintArea Last = TPCBPrintArea.ePCBPrintArea_SpecificArea;
	}

	public enum TPCBPrintOutLayerType : byte
	{
		ePCBPrintOutLayerType_Named = 0,
		ePCBPrintOutLayerType_Iterated = 1,
		ePCBPrintOutLayerType_Class = 2,
		ePCBPrintOutLayerType_Explicit = 3,
		/// <summary>
		/// This member has no explicit value, so it takes 4 after Explicit = 3, and Multilayer then
		/// takes 5.
		/// </summary>
		ePCBPrintOutLayerType_LayerSet,
		ePCBPrintOutLayerType_Multilayer
	}
	public static class TPCBPrintOutLayerTypeConsts
	{
		public const TPCBPrintOutLayerType First = TPCBPrintOutLayerType.ePCBPrintOutLayerType_Named;
		public const TPCBPrintOutLayerType Last = TPCBPrintOutLayerType.ePCBPrintOutLayerType_Multilayer;
	}

	public enum TPCBPrintOutType : byte
	{
		ePCBPrintOutType_Single = 0,
		ePCBPrintOutType_Set = 1,
		ePCBPrintOutType_Class = 2,
		ePCBPrintOutType_Drill = 3,
		ePCBPrintOutType_Explicit = 4,
	}
	public static class TPCBPrintOutTypeConsts
	{
		public const TPCBPrintOutType First = TPCBPrintOutType.ePCBPrintOutType_Single;
		/// <summary>
		/// Last must name the final member, or any span from First to Last will miss members
		/// appended after Explicit.
		/// </summary>
		public const TPCBPrintOutType Last = TPCBPrintOutType.ePCBPrintOutType_Explicit;
	}
}
