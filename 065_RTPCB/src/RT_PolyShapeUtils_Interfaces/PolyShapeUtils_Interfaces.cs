using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS1591

namespace RT_PolyShapeUtils_Interfaces
{
	[ComVisible(true)]
	[Guid("AA9F2F78-7C92-4028-821F-7EC52E8A4551")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IIntersectedEdgesIndexPairList
	{
		TIntersectedEdgesIndexPair GetPair(int argIndex);
		void AddPair(TIntersectedEdgesIndexPair argValue);
		int GetCount();
	}
	[ComVisible(true)]
	[Guid("1C6BF485-DB27-4743-AD90-ED7E1FC53A3E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMultiShape
	{
		int GetShapeCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape GetShape(int argI);
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape CreateShape();
		void AddShape([MarshalAs(UnmanagedType.Interface)] IShape argShape);
		void DeleteShape(int argIndex);
		void ClearShapes();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape FindParentShapeForHole([MarshalAs(UnmanagedType.Interface)] IShape argHoleShape);
	}
	[ComVisible(true)]
	[Guid("2C316984-C2B5-481B-BEC7-9E195CC989DA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMultiShapeUtils
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IMultiShape RemoveNecks(double argMinNeckWidth, double argMinIslandArea);
	}

	[ComVisible(true)]
	[Guid("C56E70AB-43D2-4DC9-97D3-777D5FEA5DF8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPoint2DList
	{
		TPoint2D GetPoint(int argIndex);
		void AddPoint(TPoint2D argValue);
		int GetCount();
	}
	[ComVisible(true)]
	[Guid("EC2096ED-BE0F-492C-917E-80E50819C161")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IQuadTree
	{
		void Rebuild([MarshalAs(UnmanagedType.Interface)] IRectList argObjects, int argMaxObjectsInQuad);
		void Clear();
		[return: MarshalAs(UnmanagedType.Interface)]
		IRectList GetObjectsInRect(TRect2D argInsideRect);
	}
	[ComVisible(true)]
	[Guid("ABB70C22-3239-4D03-AF1A-88001909AE9B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRect
	{
		TRect2D GetRect();
	}
	[ComVisible(true)]
	[Guid("153731E1-E489-4340-910C-9564F4DC5871")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRectList
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IRect GetRect(int argIndex);
		void AddRect([MarshalAs(UnmanagedType.Interface)] IRect argValue);
		int GetCount();
		TRect2D GetBounds();
	}
	[ComVisible(true)]
	[Guid("60D7B1DA-DAA2-40D2-948D-105F004723E3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRegionShapeSplitter
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape CreateEmptyShape();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape GetSourceShape();
		void SetSourceShape([MarshalAs(UnmanagedType.Interface)] IShape argSourceShape);
		void ClearSplitLines();
		void AddSplitLine(TPoint2D argStartPoint, TPoint2D argEndPoint);
		int GetSplitLineCount();
		void ClearShapeIdentification();
		void IdentifyShape(TPoint2D argPointInShape,
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.BStr)] string argShapeName,
						[MarshalAs(UnmanagedType.I1)] bool argIsRootShape);
		void IdentifyLeftShapeFromSplitline(int argSplitLineIndex,
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.BStr)] string argShapeName,
						[MarshalAs(UnmanagedType.I1)] bool argIsRootShape);
		void IdentifyRightShapeFromSplitline(int argSplitLineIndex,
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.BStr)] string argShapeName,
						[MarshalAs(UnmanagedType.I1)] bool argIsRootShape);
		void Execute();
		[return: MarshalAs(UnmanagedType.Interface)]
		ISplitNode GetResultSplitRootNode();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShapeNode GetResultShapeRootNode();
		int GetResultFlatListShapeCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape GetResultFlatListShape(int argShapeIndex);
	}
	[ComVisible(true)]
	[Guid("3018E4A5-2D3B-41BE-9951-E75400F114E0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShape
	{
		int GetEdgeCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShapeEdge GetEdge(int argI);
		[return: MarshalAs(UnmanagedType.Interface)]
		IShapeEdge CreateEdge(TShapeEdgeType argType);
		void AddEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge);
		void InsertEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge, int argBeforeIndex);
		void DeleteEdge(int argIndex);
		void ClearEdges();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();
		void SetName(
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsRoot();
		void SetIsRoot([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsHole();
		void SetIsHole([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsClosed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsClockWise();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasArcs();
		int IndexOfEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge);
		void CloseShape();
	}
	[ComVisible(true)]
	[Guid("8589FC2F-9FE5-4FDA-B997-8D5BF349DC42")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShapeArcEdge : IShapeEdge
	{
		TPoint2D GetStartPoint();
		TPoint2D GetEndPoint();
		TShapeEdgeType GetEdgeType();
		int GetTag();
		void SetStartPoint(TPoint2D argValue);
		void SetEndPoint(TPoint2D argValue);
		void SetTag(int argValue);
		long GetEdgeId();
		TPoint2D GetCenter();
		double GetRadius();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsClockWise();
		void SetCenter(TPoint2D argValue);
		void SetIsClockWise([MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetStartAngle();
		double GetEndAngle();
		double GetArcAngleRange();
	}
	[ComVisible(true)]
	[Guid("E677E76D-4087-422B-83C1-0502775EA92A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShapeEdge
	{
		TPoint2D GetStartPoint();
		TPoint2D GetEndPoint();
		TShapeEdgeType GetEdgeType();
		int GetTag();
		void SetStartPoint(TPoint2D argValue);
		void SetEndPoint(TPoint2D argValue);
		void SetTag(int argValue);
		long GetEdgeId();
	}
	[ComVisible(true)]
	[Guid("C9E4AD01-9AC5-4576-A2C1-4F2C35233C84")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShapeEdgeUtils
	{
		TRect2D GetEdgeRect();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShapeEdge CloneEdge();
		double DistanceToPoint(TPoint2D argPoint);
		double GetEdgeLength();
		TPoint2D GetClosestEdgePoint(TPoint2D argFromPoint);
		TPoint2D GetProjectedPointFromEdgeStart(double argDistanceFromStart);
		int GetEdgeIntersectionCount([MarshalAs(UnmanagedType.Interface)] IShapeEdge argSecondEdge,
				out TPoint2D argCrossPoint1,
				out TPoint2D argCrossPoint2);
	}
	[ComVisible(true)]
	[Guid("CF1A2FAE-8A87-4738-847F-A5728F62AF9D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShapeFactory
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IMultiShape CreateMultiShape();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShape CreateShape();
		[return: MarshalAs(UnmanagedType.Interface)]
		IShapeEdge CreateEdge(TShapeEdgeType argType);
		[return: MarshalAs(UnmanagedType.Interface)]
		IQuadTree CreateQuadTree();
		[return: MarshalAs(UnmanagedType.Interface)]
		IRectList CreateRectList();
	}
	[ComVisible(true)]
	[Guid("85AEBB4D-ACF7-4A5E-9FFA-D651B00CFBEF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShapeLineEdge : IShapeEdge
	{
		TPoint2D GetStartPoint();
		TPoint2D GetEndPoint();
		TShapeEdgeType GetEdgeType();
		int GetTag();
		void SetStartPoint(TPoint2D argValue);
		void SetEndPoint(TPoint2D argValue);
		void SetTag(int argValue);
		long GetEdgeId();
	}
}
