/*
 * Stores ten kinds of clearance value for one named rule set, each kept per signal layer, and
 * reports them as one overall minimum or as a per-layer log. Layer numbers from 1 index each array
 * directly, and slot 0 is never read. The constructor sizes every array before any Add call can
 * store a value. MinClearance runs the static helper over six of the arrays. WriteLog changes the
 * current log section kept by TranslateUtils for each layer and puts the earlier one back at the
 * end.
 */
using System;
using System.IO.Compression;
using System.Windows;

using Melnotro.ImporterServices;
using Melnotro.ImporterServices.Internals;

using DXP;

namespace Melnotro.Importers.Expedition
{
	public static class MEClearanceRuleSet
	{
		/// <summary>
		/// Scans from index 1, so slot 0 is skipped. A layer that was never set still holds 0, so
		/// it wins: [0, 8, 0, 12] gives 0, while [0, 8, 5, 12] gives 5. An array of length 1 or
		/// less is never read, and the starting value 999990000 is returned.
		/// </summary>
		private static int MinClearanceInArray(int[] clearanceArray)
		{
			int minValue = 999990000;
			for (int i = 1; i <= clearanceArray.Length - 1; i++)
			{
				if (clearanceArray[i] < minValue) minValue = clearanceArray[i];
			}

			return minValue;
		}
		public class TMEClearanceRuleSet
        {
			//The names we are using are the names from Expedition - not Melnotro Designer.

			private string fName;
			private int[] fTraceToTrace;
			private int[] fTraceToPad;
			private int[] fTraceToVia;
			private int[] fViaToVia;
			private int[] fViaToPad;
			private int[] fPadToPad;
			private int[] fPlaneToTrace;
			private int[] fPlaneToPad;
			private int[] fPlaneToVia;
			private int[] fPlaneToPlane;

			// Constructor

			public TMEClearanceRuleSet(string name, int maxSignalLayers)
			{
				// Array.Resize on a null field makes a new zero-filled array. With maxSignalLayers
				// 4, each array has length 5 and holds layers 1 to 4.
				fName = name;
				Array.Resize(ref fTraceToTrace, maxSignalLayers + 1);
				Array.Resize(ref fTraceToPad, maxSignalLayers + 1);
				Array.Resize(ref fTraceToVia, maxSignalLayers + 1);
				Array.Resize(ref fViaToVia, maxSignalLayers + 1);
				Array.Resize(ref fViaToPad, maxSignalLayers + 1);
				Array.Resize(ref fPadToPad, maxSignalLayers + 1);
				Array.Resize(ref fPlaneToTrace, maxSignalLayers + 1);
				Array.Resize(ref fPlaneToPad, maxSignalLayers + 1);
				Array.Resize(ref fPlaneToVia, maxSignalLayers + 1);
				Array.Resize(ref fPlaneToPlane, maxSignalLayers + 1);
			}

			/// <summary>
			/// A layer past the end is dropped without notice. Every Add method checks against
			/// fTraceToTrace's length, which equals every other array's length because the
			/// constructor sizes them together.
			/// </summary>
			public void AddTraceTraceClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fTraceToTrace[mELayer] = clearance;
			}
			public void AddTracePadClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fTraceToPad[mELayer] = clearance;
			}
			public void AddTraceViaClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fTraceToVia[mELayer] = clearance;
			}
			public void AddViaViaClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fViaToVia[mELayer] = clearance;
			}
			public void AddViaPadClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fViaToPad[mELayer] = clearance;
			}
			public void AddPadPadClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fPadToPad[mELayer] = clearance;
			}
			public void AddPlaneTraceClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fPlaneToTrace[mELayer] = clearance;
			}
			public void AddPlanePadClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fPlaneToPad[mELayer] = clearance;
			}
			public void AddPlaneViaClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fPlaneToVia[mELayer] = clearance;
			}
			public void AddPlanePlaneClearance(int mELayer, int clearance)
			{
				if (mELayer <= fTraceToTrace.Length - 1) fPlaneToPlane[mELayer] = clearance;
			}

			/// <summary>
			/// Marks the rule set whose name matches this fixed master default path through
			/// DXP.StringUtils.SameText.
			/// </summary>
			public bool IsDefaultRuleSet()
			{
				return DXP.StringUtils.SameText(fName, @"(Master)\(Default Rule)");
			}
			/// <summary>
			/// Only trace, pad and via pairs count here. The four plane arrays never affect the
			/// result, and any unset layer in the six arrays used pulls the minimum down to 0.
			/// </summary>
			public int MinClearance()
			{
				int min = MinClearanceInArray(fTraceToTrace);
				int value = MinClearanceInArray(fTraceToPad);
				if (value < min) min = value;
				value = MinClearanceInArray(fTraceToVia);
				if (value < min) min = value;
				value = MinClearanceInArray(fViaToVia);
				if (value < min) min = value;
				value = MinClearanceInArray(fViaToPad);
				if (value < min) min = value;
				value = MinClearanceInArray(fPadToPad);
				if (value < min) min = value;

				return min;
			}
			public void WriteLog(MELayerDefs.TMELayerDefs layerDefs)
			{
				// Saved so it can be restored after the loop and leave the caller's log section as
				// it was.
				RT_Importer.ILogSection prevLogsection = TranslateUtils.GetLogSection();
				RT_Importer.ILogSection layerLogSection = prevLogsection.AddSubSection("Clearance Rule Set Name: " + fName);
				// Reads layers 1 through the layer count from layerDefs, not this object's array
				// length, so both must agree for the indexing to stay in range.
				for (int layer = 1, maxLayer = layerDefs.MaxSignalLayer(); layer <= maxLayer; layer++)
				{
					RT_Importer.ILogSection subLayerLogSection = layerLogSection.AddSubSection("Clearance Rules For Layer " + layer + ".");
					// The layer's subsection becomes current while its lines are written, and the
					// next line puts the rule-set section back.
					TranslateUtils.SetLogSection(subLayerLogSection);
					// Each value is a stored coordinate amount, converted to display units for the
					// log only.
					subLayerLogSection.AddLogMessage("Trace-Trace : " + TranslateUtils.MECoordToDisplayUnit(fTraceToTrace[layer]));
					subLayerLogSection.AddLogMessage("Trace-Pad   : " + TranslateUtils.MECoordToDisplayUnit(fTraceToPad[layer]));
					subLayerLogSection.AddLogMessage("Trace-Via   : " + TranslateUtils.MECoordToDisplayUnit(fTraceToVia[layer]));
					subLayerLogSection.AddLogMessage("Via-Via     : " + TranslateUtils.MECoordToDisplayUnit(fViaToVia[layer]));
					subLayerLogSection.AddLogMessage("Via-Pad     : " + TranslateUtils.MECoordToDisplayUnit(fViaToPad[layer]));
					subLayerLogSection.AddLogMessage("Pad-Pad     : " + TranslateUtils.MECoordToDisplayUnit(fPadToPad[layer]));
					subLayerLogSection.AddLogMessage("Plane-Trace : " + TranslateUtils.MECoordToDisplayUnit(fPlaneToTrace[layer]));
					subLayerLogSection.AddLogMessage("Plane-Pad   : " + TranslateUtils.MECoordToDisplayUnit(fPlaneToPad[layer]));
					subLayerLogSection.AddLogMessage("Plane-Via   : " + TranslateUtils.MECoordToDisplayUnit(fPlaneToVia[layer]));
					subLayerLogSection.AddLogMessage("Plane-Plane : " + TranslateUtils.MECoordToDisplayUnit(fPlaneToPlane[layer]));
					TranslateUtils.SetLogSection(layerLogSection);
				}

				TranslateUtils.SetLogSection(prevLogsection);
			}

			// Properties
			public string Name { get { return fName; } }
		}
	}
}
