/*
 * Declares the COM interface of a chart title as a primitive: its handle, viewable id, bounding
 * rectangle, parent chart, visibility, and title text, which can only be read.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using BasicTypes;

namespace SDFInterfaces
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("B3D77756-10B7-41BB-8089-A88589AEFA8D")]
	public interface IChartTitle : IPrimitive
	{
		/// <summary>
		/// Restated with new because COM interop needs inherited members redeclared in order in the
		/// derived interface's own vtable.
		/// </summary>
		new IntPtr GetProperty_IObjectHandle();
		TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
		void SetProperty_BoundingRect(TRect argValue);
		TRect GetProperty_BoundingRect();

		[return: MarshalAs(UnmanagedType.Interface)]
		IChart GetProperty_ParentChart();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Visible();
		void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_TitleText();
	}
}
