/*
 * Declares the COM interfaces and value structs through which managed code reaches native 3D
 * shape, transformation, vertex, wirebond builder, point-list and spline objects. Every interface
 * is marked InterfaceIsIUnknown, so the order of its methods fixes their vtable slots. No method
 * may be reordered, inserted or removed without shifting calls onto the wrong native entry.
 * Outlines and transformations are passed as untyped interface pointers, while shapes come back
 * typed as IPCB3D_Shape. Points cross by value as TSplinePoint2D, two doubles, between IPointList
 * and ISpline.
 */
using System;
using System.Runtime.InteropServices;

namespace ViewWrapperLib_TLB
{
	/// <summary>
	/// Summary description for IPCB3D_Transformation.
	/// </summary>
	[ComVisible(true),
	Guid("E26A59E2-3D97-4E33-9A9E-FC9913EEDB1F"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_Transformation
	{
		/// <summary>
		/// Each DoNotUse entry holds one vtable slot in declaration order, which keeps this
		/// interface's slot count and order matching the native table.
		/// </summary>
		void DoNotUse_SetValues_0();
		void DoNotUse_Translate_1();
		void DoNotUse_Rotate_2();
		void DoNotUse_SetIdentity_3();
		void DoNotUse_FillGlobalTransformation_4();
		void DoNotUse_Multiply_5();
		void DoNotUse_PreMultiply_6();
		void DoNotUse_MirrorByPoint_7();
		void DoNotUse_MirrorByAxis_8();
		void DoNotUse_MirrorByPlane_9();
	}
 
 
 
	/// <summary>
	/// Summary description for IPCB3D_TransformedExtrudedShape.
	/// </summary>
	[ComVisible(true),
	Guid("0A29CB10-02CB-4B1B-9EF4-E0ED9076A5F5"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_TransformedExtrudedShape : IPCB3D_ExtrudedShape
	{
		/// <summary>
		/// Object arguments cross as raw interface pointers rather than VARIANTs, so callers pass
		/// the COM object itself.
		/// </summary>
		void InitOutline([In, MarshalAs(UnmanagedType.Interface)] object argpIPCB3D_Outline);
		void AddHole([In, MarshalAs(UnmanagedType.Interface)] object argpIPCB3D_Outline);
		void FillGlobalShape();
		double Get_Height();
		void Set_Height(double argpVal);
		/// <summary>
		/// Bool values cross as VARIANT_BOOL, two bytes with true as -1, so the native side
		/// receives the COM boolean form.
		/// </summary>
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Get_NoHeight();
		void Set_NoHeight([MarshalAs(UnmanagedType.VariantBool)] bool argpVal);
		void AddCut([In, MarshalAs(UnmanagedType.Interface)] object argpIPCB3D_Outline);
		void AddFuseCut([In, MarshalAs(UnmanagedType.Interface)] object argpIPCB3D_Outline);
		void AddCavityShape([In, MarshalAs(UnmanagedType.Interface)] IPCB3D_Shape argpIPCB3D_Shape);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB3D_Shape Get3DShape();
		void SetTransform([In, MarshalAs(UnmanagedType.Interface)] object argpTransformation);
		/// <summary>
		/// Ten values pass positionally with no names, so the argument order here must match the
		/// native signature exactly.
		/// </summary>
		void SetExtrudeParams(uint arguType, double argfParam1, double argfParam2, double argfParam3, double argfParam4, double argfParam5, double argfParam6, double argfParam7, double argfParam8, double argfParam9);
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Get_UseInnerRadius();
		void Set_UseInnerRadius([MarshalAs(UnmanagedType.VariantBool)] bool argpVal);
		double Get_TopCoverThicness();
		void Set_TopCoverThicness(double argpVal);
		double Get_BottomCoverThickness();
		void Set_BottomCoverThickness(double argpVal);
	}
 
 
 
	/// <summary>
	/// Summary description for IPCB3D_Vertex.
	/// </summary>
	[ComVisible(true),
	Guid("B1BA766C-2E7A-4785-AD59-4EFC834688BB"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_Vertex
	{
		void DoNotUse_GetXYZ_0();
		void DoNotUse_GetPoint_1();
	}
 
 
 
	/// <summary>
	/// Summary description for IPCB3D_WirebondBuilder.
	/// </summary>
	[ComVisible(true),
	Guid("BC494403-B567-477E-A001-76D1C00C955C"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_WirebondBuilder
	{
		void DoNotUse_Init_0();
		void DoNotUse_Perform_1();
		void DoNotUse_GetProfileShape_2();
		void DoNotUse_GetStartShape_3();
		void DoNotUse_GetEndShape_4();
		void DoNotUse_GetWirebondShape_5();
		void DoNotUse_GetLength3D_6();
	}
 
 
 
	/// <summary>
	/// Summary description for IPointList.
	/// </summary>
	[ComVisible(true),
	Guid("D48BD31C-6056-4DD8-8017-8C8CE179DB3C"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPointList
	{
		/// <summary>
		/// Points are addressed by a uint index; SetPoint writes X and Y without building a
		/// TSplinePoint2D, while SetValue and Add take the struct by value.
		/// </summary>
		void SetValue(uint argIndex, TSplinePoint2D argvalue);
		TSplinePoint2D GetValue(uint argIndex);
		/// <summary>
		/// SetCount and GetCount share one source line but are still two separate, consecutive
		/// vtable slots.
		/// </summary>
		void SetCount(uint argvalue); uint GetCount();
		void Add(TSplinePoint2D argvalue);
		void SetPoint(uint argIndex, double argX, double argY);
	}
 
 
	/// <summary>
	/// Structs default to sequential layout, so X then Y occupy 16 bytes; both fields are
	/// blittable, so the struct crosses by value with no conversion.
	/// </summary>
	public struct TSplinePoint2D
	{
		public double X;
		public double Y;
	}

	/// <summary>
	/// Summary description for ISpline.
	/// </summary>
	[ComVisible(true),
	Guid("2065E9ED-7ADB-4BFC-9423-BEE1D616A2F3"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISpline
	{
		TSplinePoint2D Evaluate(double argt);
		double Curvature(double argt);
		void ContinousDomains([MarshalAs(UnmanagedType.Interface)] IDoubleList argKnots);
	}
 
 
	/// <summary>
	/// Same 16-byte layout as TSplinePoint2D, X then Y.
	/// </summary>
	public struct __point_2d
	{
		public double X;
		public double Y;
	}

} // ViewWrapperLib_TLB
