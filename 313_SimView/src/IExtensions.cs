using System.Collections.Generic;
using SDFInterfaces;

namespace SimView
{
    /// <summary>
    /// Extensions for IChart
    /// </summary>
    public static class IChartExtensions
    {
         /// <summary>
         /// These extensions cast to TWaveChart, so they throw InvalidCastException for any other
         /// IChart implementation.
         /// </summary>
         public static List<string> GetProperty_CursorData(this IChart argChart, IPlot argPlot)
        {
            return ((TWaveChart)argChart).CursorDisplay_CursorData(argPlot);
        } //end GetProperty_CursorData

        public static void SelectWave(this IChart argChart, IPlottedWave argWave)
        {
            ((TWaveChart)argChart).SelectWave(argWave);
        }

        public static void UnselectWave(this IChart argChart, IPlottedWave argWave)
        {
            ((TWaveChart)argChart).UnselectWave(argWave);
        }
        
        public static void ClearSelectedWaveList(this IChart argChart)
        {
            ((TWaveChart)argChart).ClearSelectedWaveList();
        }

        public static IPlottedWaveList GetSelectedWaveList(this IChart argChart)
        {
            return ((TWaveChart)argChart).GetSelectedWaveList();
        }

        public static IPlottedWave GetFirstSelectedWave(this IChart argChart)
        {
            return ((TWaveChart)argChart).GetFirstSelectedWave();
        }

        public static bool IsWaveSelected(this IChart argChart, IPlottedWave argWave)
        {
            return ((TWaveChart)argChart).IsWaveSelected(argWave);
        }

        public static bool IsInMultiWaveSelectionMode(this IChart argChart)
        {
            return ((TWaveChart)argChart).IsInMultiWaveSelectionMode();
        }

        public static double GetAnalysisTemperature(this IChart argChart)
        {
            return ((TWaveChart)argChart).Temperature;
        }

        public static void SetAnalysisTemperature(this IChart argChart, double temperature)
        {
            ((TWaveChart)argChart).Temperature = temperature;
        }
    }
	
	/// <summary>
	/// Extensions for IPlot.
	/// </summary>
	public static class IPlotExtensions
	{
		public static void UpdateAllWavesDouble(this IPlot argPlot, double argX, double[] argPoint)
		{
			((TPlot)argPlot).UpdateAllWavesDouble(argX, argPoint);
		}
		
		public static void UpdateAllWavesComplex(this IPlot argPlot, double argX, double[] argPoint)
		{
			((TPlot)argPlot).UpdateAllWavesComplex(argX, argPoint);
		}
	}

	/// <summary>
	/// Extensions for IWave.
	/// </summary>
	public static class IWaveExtensions
	{
		/// <summary>
		/// Verify that the specified value exists, and return it
		/// TWave.GetProperty_XReal
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue XReal(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_XRealEx(index);
		}

		/// <summary>
		/// Verify that the specified value exists, and return it.
		/// TWave.GetProperty_XImag
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue XImag(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_XImagEx(index);
		}

		/// <summary>
		/// Verify that the specified value exists, and return it.
		/// TWave.GetProperty_XPlot
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue XPlot(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_XPlotEx(index);
		}

		/// <summary>
		/// Verify that the specified value exists, and return it
		/// TWave.GetProperty_YReal
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue YReal(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_YRealEx(index);
		}

		/// <summary>
		/// Verify that the specified value exists, and return it.
		/// TWave.GetProperty_YImag
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue YImag(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_YImagEx(index);
		}

		/// <summary>
		/// Verify that the specified value exists, and return it.
		/// TWave.GetProperty_YPlot
		/// </summary>
		/// <param name="argWave">Wave</param>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public static TDataValue YPlot(this IWave argWave, int index)
		{
			return ((TWave)argWave).GetProperty_YPlotEx(index);
		}
	}

	/// <summary>
	/// Extensions that cast to TPlottedWave; other IPlottedWave implementations throw
	/// InvalidCastException.
	/// </summary>
	public static class IPlottedWaveExtensions
	{
		public static void CreateWaveFromRef(this IPlottedWave argWave, List<string> argSortedList, bool argCheckSourceFlag = false)
		{
			((TPlottedWave)argWave).CreateWaveFromRef(argSortedList, argCheckSourceFlag);
		}

		public static void AddDataPoint(this IPlottedWave argWave, List<string> argSortedList, double argXVal, int argPointIndex)
		{
			((TPlottedWave)argWave).AddDataPoint(argSortedList, argXVal, argPointIndex);
		}
		
		public static void AddDataPointDouble(this IPlottedWave argWave, double argX, double[] argValues)
		{
			((TPlottedWave)argWave).AddDataPointDouble(argX, argValues);
		}
		
		public static void AddDataPointComplex(this IPlottedWave argWave, double argX, double[] argValues)
		{
			((TPlottedWave)argWave).AddDataPointComplex(argX, argValues);
		}

		public static TDataValueList GetDataList(this IPlottedWave argWave)
		{
			return ((TPlottedWave)argWave).GetDataList();
		}
	}

	/// <summary>
	/// Casts to TPainter; other IPainter implementations throw InvalidCastException.
	/// </summary>
	public static class IPainterExtensions
	{
		public static void TrimToWidth(this IPainter argPainter, ref string argString, int argWidth)
		{
			((TPainter)argPainter).TrimToWidth(ref argString, argWidth);
		}
	}

	/// <summary>
	/// Extensions for IPrimitiveList.
	/// </summary>
	public static class IPrimitiveListExtensions
	{
		/// <summary>
		/// Get the number of elements in the IPrimitiveList.
		/// </summary>
		/// <param name="argList">List</param>
		/// <returns>Length of IPrimitiveList</returns>
		public static int GetCount(this IPrimitiveList argList)
		{
			// These forward to the interface's suffixed members, letting callers use list-style
			// names.
			return argList.GetCount_IPrimitiveList();
		}

		/// <summary>
		/// Add an object to the end of the IPrimitiveList.
		/// </summary>
		/// <param name="argList">List</param>
		/// <param name="argItem">Item to add</param>
		/// <returns>The index of the newly added item</returns>
		public static int Add(this IPrimitiveList argList, object argItem)
		{
			return argList.Add_IPrimitiveList(argItem);
		}

		/// <summary>
		/// Remove the object at the specified index from the IPrimitiveList.
		/// </summary>
		/// <param name="argList">List</param>
		/// <param name="argIndex">Index</param>
		public static void Delete(this IPrimitiveList argList, int argIndex)
		{
			argList.Delete_IPrimitiveList(argIndex);
		}

		/// <summary>
		/// Clear the contents of the IPrimitiveList.
		/// </summary>
		/// <param name="argList">List</param>
		public static void Clear(this IPrimitiveList argList)
		{
			argList.Clear_IPrimitiveList();
		}

		/// <summary>
		/// Get the first index where an element was found in the IPrimitiveList.
		/// </summary>
		/// <param name="argList">List</param>
		/// <param name="argItem">Item to find</param>
		/// <returns>Index of found item; -1 if no item found</returns>
		public static int IndexOf(this IPrimitiveList argList, object argItem)
		{
			return argList.IndexOf_IPrimitiveList(argItem);
		}
	}
}
