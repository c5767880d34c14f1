/*
 * Declares COM contracts for two-dimensional polygon shapes made of line and arc edges, plus
 * collections of shapes, shape trees, rectangle lists with a quad tree, and a region splitter.
 * Objects come from IShapeFactory or from creators on containers such as IShape.CreateEdge and
 * IMultiShape.CreateShape. They are read back by count-and-index pairs such as
 * GetEdgeCount/GetEdge. The utility interfaces take no shape argument, so they act on the object
 * that exposes them. Every interface is IUnknown-only with a fixed GUID, so member order,
 * signatures and GUIDs must match the native implementation exactly.
 */
namespace RT_PolyShapeUtils_Interfaces {
    
    
    /// <summary>
    /// An indexed sequence of edges with a name and root and hole flags. IndexOfEdge maps an edge
    /// object back to its position, so an index for InsertEdge or DeleteEdge can be found from an
    /// edge reference.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("3018E4A5-2D3B-41BE-9951-E75400F114E0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShape {
        
        /// <summary>
        /// Upper bound for the index given to GetEdge. The count can change after AddEdge,
        /// InsertEdge, DeleteEdge or ClearEdges, so read it again after any of them.
        /// </summary>
        int GetEdgeCount();
        
        /// <summary>
        /// Comes back as the base edge interface. A cast to IShapeArcEdge or IShapeLineEdge
        /// performs QueryInterface and succeeds only when the object implements that interface;
        /// GetEdgeType gives the kind without a cast.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeEdge GetEdge(int argI);
        
        /// <summary>
        /// The TShapeEdgeType argument selects the kind of edge; IShapeFactory.CreateEdge has the
        /// same parameter and return type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeEdge CreateEdge(RT_PolyShapeUtils_Interfaces.TShapeEdgeType argType);
        
        void AddEdge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShapeEdge argEdge);
        
        /// <summary>
        /// argBeforeIndex is the position the edge is placed in front of, in the same index space
        /// as GetEdge and IndexOfEdge.
        /// </summary>
        void InsertEdge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShapeEdge argEdge, int argBeforeIndex);
        
        void DeleteEdge(int argIndex);
        
        void ClearEdges();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();
        
        /// <summary>
        /// InAttribute makes the string input-only, so nothing is marshaled back to the caller.
        /// BStr is the string form used by both GetName and SetName.
        /// </summary>
        void SetName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte. The COM interop default is a
        /// two-byte VARIANT_BOOL, so dropping the attribute on any getter or setter here would
        /// misread the value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsRoot();
        
        void SetIsRoot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsHole();
        
        void SetIsHole([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// IsClosed, IsClockWise and HasArcs have no setters, unlike the root and hole flags above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsClosed();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsClockWise();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasArcs();
        
        /// <summary>
        /// Takes the edge object itself, passed as an interface pointer; the int result is in the
        /// index space of GetEdge, InsertEdge and DeleteEdge.
        /// </summary>
        int IndexOfEdge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShapeEdge argEdge);
        
        void CloseShape();
    }
    
    /// <summary>
    /// Base edge contract shared by arc and line edges: two endpoints, a kind, and an integer tag
    /// the caller can set and read. The kind has only a getter, so it cannot be changed through
    /// this interface after creation.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("E677E76D-4087-422B-83C1-0502775EA92A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeEdge {
        
        RT_PolyShapeUtils_Interfaces.TPoint2D GetStartPoint();
        
        RT_PolyShapeUtils_Interfaces.TPoint2D GetEndPoint();
        
        RT_PolyShapeUtils_Interfaces.TShapeEdgeType GetEdgeType();
        
        int GetTag();
        
        void SetStartPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        void SetEndPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        void SetTag(int argValue);
    }
    
    /// <summary>
    /// Redeclares every IShapeEdge member with new, in the same order, before adding its own
    /// members. .NET does not carry inherited members into an IUnknown interface's vtable, so
    /// without these copies a call to GetCenter would land in the slot the native side uses for
    /// GetStartPoint.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("8589FC2F-9FE5-4FDA-B997-8D5BF349DC42")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeArcEdge : IShapeEdge {
        
        new RT_PolyShapeUtils_Interfaces.TPoint2D GetStartPoint();
        
        new RT_PolyShapeUtils_Interfaces.TPoint2D GetEndPoint();
        
        new RT_PolyShapeUtils_Interfaces.TShapeEdgeType GetEdgeType();
        
        new int GetTag();
        
        new void SetStartPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        new void SetEndPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        new void SetTag(int argValue);
        
        /// <summary>
        /// Arc geometry adds a center, a radius and a direction to the shared endpoints. Only the
        /// center and the direction have setters, so radius and the three angle values are
        /// read-only through this interface.
        /// </summary>
        RT_PolyShapeUtils_Interfaces.TPoint2D GetCenter();
        
        double GetRadius();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsClockWise();
        
        void SetCenter(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        void SetIsClockWise([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        double GetStartAngle();
        
        double GetEndAngle();
        
        double GetArcAngleRange();
    }
    
    /// <summary>
    /// Adds no members of its own. The redeclarations are needed for the same vtable reason as in
    /// IShapeArcEdge, and the GUID gives a line edge its own identity that a cast can test.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("85AEBB4D-ACF7-4A5E-9FFA-D651B00CFBEF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeLineEdge : IShapeEdge {
        
        new RT_PolyShapeUtils_Interfaces.TPoint2D GetStartPoint();
        
        new RT_PolyShapeUtils_Interfaces.TPoint2D GetEndPoint();
        
        new RT_PolyShapeUtils_Interfaces.TShapeEdgeType GetEdgeType();
        
        new int GetTag();
        
        new void SetStartPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        new void SetEndPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        new void SetTag(int argValue);
    }
    
    /// <summary>
    /// Operations on one shape, the one behind the object that exposes this interface, since no
    /// method takes a shape argument. Shapes returned here are plain IShape pointers, so their
    /// edges are reached through the same GetEdge path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("0181FCFE-4426-4C38-85C7-510BAE222E05")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeUtils {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPointInside(RT_PolyShapeUtils_Interfaces.TPoint2D argPoint);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetReversedShape();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape CloneShape();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetApproximatedShape(double argccuracy);
        
        /// <summary>
        /// The points arrive as an IPoint2DList, read with GetCount and GetPoint.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPoint2DList GetShapePoints();
        
        void DoNotUse_GetShapeArea_5();
        
        /// <summary>
        /// Takes a tolerance and two one-byte bool flags. The contour direction is supplied by the
        /// caller, and IShape.IsClockWise is the declared way to obtain it for a shape.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape RestoreArcs(double argTolerance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsContourClockwise, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argKeepArcsInsideContour);
    }
    
    /// <summary>
    /// Tree node that holds one IShape: GetParentNode leads upward, and GetChildrenNodeCount with
    /// GetChildNode leads downward. AddChildNode takes a shape, not a node, and returns an
    /// IShapeNode, so the tree is grown from shapes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("CED0627D-C59C-4993-99EE-B06DED9D2E96")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeNode {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeNode GetParentNode();
        
        int GetChildrenNodeCount();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeNode GetChildNode(int argIndex);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeNode AddChildNode([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShape argChildShape);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetShape();
        
        void SetShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShape argShape);
    }
    
    /// <summary>
    /// Growable list of IRect objects with a combined TRect2D from GetBounds. It is both the input
    /// of IQuadTree.Rebuild and the result type of its queries.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("153731E1-E489-4340-910C-9564F4DC5871")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRectList {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRect GetRect(int argIndex);
        
        void AddRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IRect argValue);
        
        int GetCount();
        
        RT_PolyShapeUtils_Interfaces.TRect2D GetBounds();
    }
    
    /// <summary>
    /// Spatial index over the rectangles of an IRectList. Rebuild takes the objects and an int
    /// limit per quad, and Clear empties the index. Queries return another IRectList, so a result
    /// can be passed straight to Rebuild.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("EC2096ED-BE0F-492C-917E-80E50819C161")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQuadTree {
        
        void Rebuild([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IRectList argObjects, int argMaxObjectsInQuad);
        
        void Clear();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRectList GetObjectsInRect(RT_PolyShapeUtils_Interfaces.TRect2D argInsideRect);
    }
    
    /// <summary>
    /// Indexed collection of IShape objects, with the same create/add/delete/clear methods as
    /// IShape has for edges. FindParentShapeForHole takes a shape and returns an IShape, alongside
    /// the hole and root flags that IShape carries.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("1C6BF485-DB27-4743-AD90-ED7E1FC53A3E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiShape {
        
        int GetShapeCount();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetShape(int argI);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape CreateShape();
        
        void AddShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShape argShape);
        
        void DeleteShape(int argIndex);
        
        void ClearShapes();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape FindParentShapeForHole([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShape argHoleShape);
    }
    
    /// <summary>
    /// Single operation on a multi-shape, taking two doubles and returning an IMultiShape.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("2C316984-C2B5-481B-BEC7-9E195CC989DA")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiShapeUtils {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IMultiShape RemoveNecks(double argMinNeckWidth, double argMinIslandArea);
    }
    
    /// <summary>
    /// Points can only be added and read; with no remove or clear member, a list only grows.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("C56E70AB-43D2-4DC9-97D3-777D5FEA5DF8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPoint2DList {
        
        RT_PolyShapeUtils_Interfaces.TPoint2D GetPoint(int argIndex);
        
        void AddPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argValue);
        
        int GetCount();
    }
    
    /// <summary>
    /// Wraps one TRect2D so that rectangles can be passed as COM objects inside IRectList and quad
    /// tree results.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("ABB70C22-3239-4D03-AF1A-88001909AE9B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRect {
        
        RT_PolyShapeUtils_Interfaces.TRect2D GetRect();
    }
    
    /// <summary>
    /// Creates objects that need no existing container: multi-shapes, shapes, edges of a given
    /// kind, quad trees and rectangle lists. It offers no creator for IRect, IPoint2DList,
    /// IShapeNode or IRegionShapeSplitter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("CF1A2FAE-8A87-4738-847F-A5728F62AF9D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeFactory {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IMultiShape CreateMultiShape();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape CreateShape();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeEdge CreateEdge(RT_PolyShapeUtils_Interfaces.TShapeEdgeType argType);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IQuadTree CreateQuadTree();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRectList CreateRectList();
    }
    
    /// <summary>
    /// Geometry queries on one edge. As with IShapeUtils, the edge is the object that exposes this
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("C9E4AD01-9AC5-4576-A2C1-4F2C35233C84")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeEdgeUtils {
        
        RT_PolyShapeUtils_Interfaces.TRect2D GetEdgeRect();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeEdge CloneEdge();
        
        double DistanceToPoint(RT_PolyShapeUtils_Interfaces.TPoint2D argPoint);
        
        double GetEdgeLength();
        
        RT_PolyShapeUtils_Interfaces.TPoint2D GetClosestEdgePoint(RT_PolyShapeUtils_Interfaces.TPoint2D argFromPoint);
        
        RT_PolyShapeUtils_Interfaces.TPoint2D GetProjectedPointFromEdgeStart(double argDistanceFromStart);
        
        /// <summary>
        /// Tests this edge against argSecondEdge. The int result is a count, and the two out points
        /// are the only places for crossing points, so one call can report at most two. Read only
        /// as many out points as the count says.
        /// </summary>
        int GetEdgeIntersectionCount([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShapeEdge argSecondEdge, out RT_PolyShapeUtils_Interfaces.TPoint2D argCrossPoint1, out RT_PolyShapeUtils_Interfaces.TPoint2D argCrossPoint2);
    }
    
    /// <summary>
    /// Members cover setting a source shape and adding split lines as start and end point pairs.
    /// Regions can be named either by a point inside them or by the left or right side of a split
    /// line chosen by index. Execute runs the split, and results can be read as a split tree, a
    /// shape tree, or a flat list of shapes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("60D7B1DA-DAA2-40D2-948D-105F004723E3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRegionShapeSplitter {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape CreateEmptyShape();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetSourceShape();
        
        void SetSourceShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IShape argSourceShape);
        
        /// <summary>
        /// Split lines and shape identifications are cleared by separate calls, so one set can be
        /// reset while the other is kept.
        /// </summary>
        void ClearSplitLines();
        
        void AddSplitLine(RT_PolyShapeUtils_Interfaces.TPoint2D argStartPoint, RT_PolyShapeUtils_Interfaces.TPoint2D argEndPoint);
        
        int GetSplitLineCount();
        
        void ClearShapeIdentification();
        
        void IdentifyShape(RT_PolyShapeUtils_Interfaces.TPoint2D argPointInShape, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argShapeName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsRootShape);
        
        /// <summary>
        /// argSplitLineIndex indexes the split lines counted by GetSplitLineCount. The left and
        /// right variants differ only in which side of that line the name and root flag are
        /// attached to.
        /// </summary>
        void IdentifyLeftShapeFromSplitline(int argSplitLineIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argShapeName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsRootShape);
        
        void IdentifyRightShapeFromSplitline(int argSplitLineIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argShapeName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsRootShape);
        
        void Execute();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISplitNode GetResultSplitRootNode();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShapeNode GetResultShapeRootNode();
        
        /// <summary>
        /// Sizes the flat result list read with GetResultFlatListShape.
        /// </summary>
        int GetResultFlatListShapeCount();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IShape GetResultFlatListShape(int argShapeIndex);
    }
}
