/*
 * Declares a COM interface with a bare IUnknown vtable. Callers use it to ask for chart work by
 * chart id: get an active chart by name, add histogram, plot, table, sensitivity and smoke charts,
 * and remove a chart. Each Add method takes the current chart id and a new chart id as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using rt_rs;
using BasicTypes;

namespace SDFInterfaces
{
	/// <summary>
	/// With InterfaceIsIUnknown the order of the methods below is the vtable order, so inserting,
	/// removing or reordering members breaks any native code compiled against this Guid.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5EF17401-2D18-432D-9E62-82D6B0AB26C9")]
	public interface IChartCallback
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IChart GetActiveChart([MarshalAs(UnmanagedType.BStr)] string argChartName);

		void AddMeasurementHistogram([MarshalAs(UnmanagedType.BStr)] string argChartId, [MarshalAs(UnmanagedType.BStr)] string argNewChartId, 
			TExpressionData argExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argMeasurements, int argMeasNum, 
			[MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argUnits, 
			int argPlotNum, int argAxisNum, int argColor, int argBinsCount);

		/// <summary>
		/// The collection's AddMeasurementPlot marshals string arrays, but here parameters and
		/// values arrive as raw pointers, so the marshaller converts nothing and argParamsNum is
		/// the only count that comes with them.
		/// </summary>
		void AddMeasurementPlot([MarshalAs(UnmanagedType.BStr)] string argChartId, [MarshalAs(UnmanagedType.BStr)] string argNewChartId, 
			TExpressionData argExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argMeasurements, int argMeasNum, 
			[MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argUnits, 
			int argPlotNum, int argAxisNum, int argColor, [MarshalAs(UnmanagedType.BStr)] string argXAxisName, int argParamsNum, 
			IntPtr argParameters, IntPtr argValues);

		void AddMeasurementTable([MarshalAs(UnmanagedType.BStr)] string argChartId, [MarshalAs(UnmanagedType.BStr)] string argNewChartId);

		void AddMeasurementSensitivityTable([MarshalAs(UnmanagedType.BStr)] string argChartId, [MarshalAs(UnmanagedType.BStr)] string argNewChartId, 
			TExpressionData argExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argMeasurements, int argMeasNum);

		void AddSmokeTable([MarshalAs(UnmanagedType.BStr)] string argChartId, [MarshalAs(UnmanagedType.BStr)] string argNewChartId);

		void RemoveChart([MarshalAs(UnmanagedType.BStr)] string argChartId);
	}
}
