using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;


namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Provides all ArcPour functionality
    /// </summary>
    public static class ArcPourAPI
    {
        /// <summary>
        /// Tolerance for treating two arc pour nodes as the same point.
        /// </summary>
        public const double cSameAPNodeEpsilon = 0.0000001;

        /// <summary>
        /// Creates a shape structure. Can be streamed through AP_ShapeAddXXX-methods. Must be freed after use using AP_ShapeRemove
        /// </summary>
        /// <returns>Shape handle</returns>
        public static IntPtr AP_ShapeCreate()
        {
            return NativeMethods.AP_ShapeCreate();
        }

        /// <summary>
        /// Releases shape resources allocated by AP_ShapeCreate
        /// </summary>
        public static int AP_ShapeRemove(IntPtr aShapeHandle)
        {
            return NativeMethods.AP_ShapeRemove(aShapeHandle);
        }

        /// <summary>
        /// Adds a node to a shape. Useful for a shape with only one node.
        /// </summary>
        /// <remarks>if aShapeHandle is not NULL then 1 ignored if a current shape is empty (no points)</remarks>
        /// <param name="aShapeHandle">shape handle (use NULL for a current shape)</param>
        /// <param name="aNode">node</param>
        /// <returns>A result code: 1 if successful, otherwise 0</returns>
        public static int AP_ShapeAddNode(IntPtr aShapeHandle, ref TAPNode aNode)
        {
            return NativeMethods.AP_ShapeAddNode(aShapeHandle, ref aNode);
        }

        /// <summary>
        /// Adds a line between aTailNode and aHeadNode to a shape.
        /// If the aShapeHandle shape is not empty, then then the first node (ie., aTailNode) of the line must be equal to
        /// the last (ie., aHeadNode) node of the shape
        /// </summary>
        /// <remarks>The shape can be the current shape</remarks>
        /// <param name="aShapeHandle">shape handle (use NULL for a current shape)</param>
        /// <param name="aTailNode">tail node</param>
        /// <param name="aHeadNode">head node</param>
        /// <returns>A result code: 1 if successful, otherwise 0</returns>
        public static int AP_ShapeAddLine(IntPtr aShapeHandle,ref TAPNode aTailNode,ref TAPNode aHeadNode)
        {
            return NativeMethods.AP_ShapeAddLine(aShapeHandle, ref aTailNode, ref aHeadNode);
        }

        /// <summary>
        /// Adds arc between aTailNode and aHeadNode to a shape.
        /// If the aShapeHandle shape is not empty, then then the first node (ie., aTailNode) of the arc must be equal to
        /// the last (ie., aHeadNode) node of the shape
        /// </summary>
        /// <remarks>The shape can be the current shape</remarks>
        /// <remarks>The direction of the arc is determined by angles. The arc direction goes from aAngle1 to aAngle2.</remarks>
        /// If it is necessary to go in the direction of increment, then aAngle2<aAngle1
        /// <param name="aShapeHandle">shape handle (use NULL for a current shape)</param>
        /// <param name="aTailNode">tail node</param>
        /// <param name="aHeadNode">head node</param>
        /// <param name="aCenterNode">center node</param>
        /// <param name="aRadius">radius of the arc</param>
        /// <param name="aAngle1">start angle, given in radians. Must be normalized: 0 <= aAngle1 < 2π </param>
        /// <param name="aAngle2">end angle, given in radians. Must be normalized: 0 <= aAngle1 < 2π </param>
        /// <returns>A result code: 1 if successful, otherwise 0</returns>
        public static int AP_ShapeAddCArc(IntPtr aShapeHandle, ref TAPNode aTailNode, ref TAPNode aHeadNode, ref TAPNode aCenterNode, double aRadius, double aAngle1, double aAngle2)
        {
              // Stays -1 if the split yields no pieces, which the native call never returns, so
              // callers can tell nothing was added.
              int result = -1;

            // The arc is added as pieces that never cross a multiple of 90 degrees; the result
            // code is that of the last piece only.
            TAPArcStep[] arcs = AP_SplitArc(ref aTailNode, ref aHeadNode, ref aCenterNode, aRadius, aAngle1, aAngle2);
            TAPNode tailNode = aTailNode;
            for(int i= 0, steps = arcs.Length; i< steps; i++)
            {
                // A ref avoids copying the struct on each pass.
                ref TAPArcStep arc = ref arcs[i]; // for perfomace
                if (i<steps-1)
                {
                    // Inner pieces end on the computed split point, and the next piece starts from
                    // it, so the chain stays joined.
                    result = NativeMethods.AP_ShapeAddCArc(aShapeHandle, ref tailNode, ref arc.Head, ref aCenterNode, aRadius, arc.Angle1, arc.Angle2);
                }
                else //the last arc
                {
                    // The last piece ends on the caller's exact head node, not a recomputed one,
                    // so the arc closes on the given point without rounding drift.
                    result = NativeMethods.AP_ShapeAddCArc(aShapeHandle, ref tailNode, ref aHeadNode, ref aCenterNode, aRadius, arc.Angle1, arc.Angle2);
                }
                tailNode = arc.Head;
            }
            return result;
        }

        /// <summary>
        /// Splits an arc at every quarter-turn boundary it crosses. Example: from 30 to 200 degrees
        /// gives 30 to 90, 90 to 180 and 180 to 200 degrees.
        /// </summary>
        public static TAPArcStep[] AP_SplitArc(ref TAPNode aTailNode,ref TAPNode aHeadNode,ref TAPNode aCenterNode,double aRadius,double aAngle1,double aAngle2)
        {
            double xStartAngle, xStopAngle;

            // Orders the angles so the start angle is the one nearer the tail node.
            ArcAngleMath.GetAngleFromStartPoint(ref aTailNode, ref aCenterNode, aRadius, aAngle1, aAngle2, out xStartAngle, out xStopAngle);

            double xArcAngle = xStopAngle - xStartAngle;
             
            // Equal start and stop angles are read as a full circle, not an empty arc.
            if(xArcAngle == 0)
            {
                xStopAngle = xStartAngle + Math.PI * 2;
                xArcAngle = Math.PI * 2;
            }

            List<TAPArcStep> xResult = new List<TAPArcStep>();

            double xAngle = xStartAngle;

            do
            {
                double xAnglePrev = xAngle;

                if (xArcAngle < 0)
                {
                    // Going backwards, the next stop is the quarter boundary below the current
                    // angle, but never past the stop angle.
                    xAngle = Math.Max(xStopAngle, Math.Min(xAngle, Math.Truncate(xStartAngle / (Math.PI / 2)) * Math.PI / 2));
                }
                else
                {
                    // Going forwards, the next stop is the quarter boundary at or above the
                    // current angle, capped at the stop angle.
                    xAngle = Math.Min(xStopAngle, Math.Max(xAngle, Math.Truncate(xStartAngle / (Math.PI / 2)) * Math.PI / 2));
                }

                // Equal angles mean a zero length step, which is skipped.
                if (xAngle != xAnglePrev)
                {
                    TAPNode xTailNode = new TAPNode
                    {
                        x = aCenterNode.x + aRadius * Math.Cos(xAnglePrev),
                        y = aCenterNode.y + aRadius * Math.Sin(xAnglePrev)
                    };
                    TAPNode xHeadNode = new TAPNode
                    {
                        x = aCenterNode.x + aRadius * Math.Cos(xAngle),
                        y = aCenterNode.y + aRadius * Math.Sin(xAngle)
                    };

                    //Ignore the 1 nanometer arc

                    if(xTailNode != xHeadNode)
                    {
                        TAPArcStep xArc = new TAPArcStep();
                        // For a negative sweep the angles are stored swapped, so Angle1 is always
                        // the smaller one of the piece.
                        if(xArcAngle<0)
                        {
                            xArc.Tail = xTailNode;
                            xArc.Head = xHeadNode;
                            xArc.Angle1 = xAngle;
                            xArc.Angle2 = xAnglePrev;
                            xResult.Add(xArc);
                        }
                        else
                        {
                            xArc.Tail = xTailNode;
                            xArc.Head = xHeadNode;
                            xArc.Angle1 = xAnglePrev;
                            xArc.Angle2 = xAngle;
                            xResult.Add(xArc);
                        }
                    }
                }

                // Exact equality holds because the Min and Max above return xStopAngle itself when
                // they reach it.
                if (xAngle == xStopAngle)
                {
                    break;
                }
                
                // Moves the boundary base one quarter turn in the sweep direction for the next
                // pass.
                xStartAngle += Math.PI / 2 * Math.Sign(xArcAngle);
            }
            while (true);
           
            return xResult.ToArray();
        }


        /// <summary>
        /// Creates iterator to iterate over a shape
        /// </summary>
        /// <param name="aShapeHandle">handle of a shape will be iterated.</param>
        /// <returns>handle of the iterator</returns>
        public static IntPtr AP_CreateShapeIterator(IntPtr aShapeHandle)
        {
            return NativeMethods.AP_CreateShapeIterator(aShapeHandle);
        }


        /// <summary>
        /// Moves iterator to the next shape node.
        /// </summary>
        /// <param name="aShapeIteratorHandle">handle of an iterator</param>
        /// <returns>true if the current item exists, otherwise false</returns>
        public static bool AP_ShapeIteratorNext(IntPtr aShapeIteratorHandle)
        {
            return NativeMethods.AP_ShapeIteratorNext(aShapeIteratorHandle);
        }

        /// <summary>
        /// Moves iterator to the first node of a shape.
        /// </summary>
        /// <param name="aShapeIteratorHandle">handle of an iterator</param>
        /// <returns>true on success</returns>
        public static bool AP_ShapeIteratorReset(IntPtr aShapeIteratorHandle)
        {
            return NativeMethods.AP_ShapeIteratorReset(aShapeIteratorHandle);
        }

        /// <summary>
        /// Gets data about the current arc
        /// </summary>
        public static bool AP_ShapeIteratorGetCurrent(
          IntPtr aShapeIteratorHandle,
          ref TAPNode aTail, 
          ref TAPNode aHead, 
          ref bool aIsArc, 
          ref TAPNode aArcCenter, 
          ref double aArcRadius, 
          ref double aArcAngle1, 
          ref double aARcAngle2)
        {
            return NativeMethods.AP_ShapeIteratorGetCurrent(
                aShapeIteratorHandle, 
                ref aTail, 
                ref aHead, 
                ref aIsArc, 
                ref aArcCenter, 
                ref aArcRadius, 
                ref aArcAngle1, 
                ref aARcAngle2);
        }

        /// <summary>
        /// Releases iterator resources allocated by AP_CreateShapeIterator
        /// </summary>
        public static void AP_ReleaseShapeIterator(IntPtr aShapeIteratorHandle)
        {
            NativeMethods.AP_ReleaseShapeIterator(aShapeIteratorHandle);
        }
        /// <summary>
        /// Creates a polygon structure. Can be streamed through AP_PourAddXXX-methods. Must be freed after use using AP_PourRemove.
        /// </summary>
        /// <returns>Polygon handle</returns>
        public static IntPtr AP_PourCreate()
        {
            return NativeMethods.AP_PourCreate();
        }

        /// <summary>
        /// Releases polygon resources allocated by AP_PourCreate
        /// </summary>
        public static int AP_PourRemove(IntPtr aPourHandle)
        {
            return NativeMethods.AP_PourRemove(aPourHandle);
        }

        /// <summary>
        /// Adds a shape that is expanded by aExpansion to a polygon
        /// </summary>
        /// <remarks>include shape to a polygon (Zone)</remarks>c
        /// <param name="aPourHandle">polygon handle</param>
        /// <param name="aShapeHandle">shape handle</param>
        /// <param name="aExpansion">distance to shift</param>
        /// <returns>A result code: 1 if successful, otherwise 0</returns>
        public static int AP_PourAddShape(IntPtr aPourHandle,IntPtr aShapeHandle,double aExpansion)
        {
            return NativeMethods.AP_PourAddShape(aPourHandle,aShapeHandle,aExpansion);
        }

        /// <summary>
        /// Adds a shape that will determine the initial situation
        /// </summary>
        /// <remarks>outliner shape for polygon is defined such way</remarks>c
        /// <param name="aPourHandle">polygon handle</param>
        /// <param name="aBoundShapeHandle">shape handle</param>
        /// <returns>A result code: 1 if successful, otherwise 0</returns>
        public static int AP_PourAddBound(IntPtr aPourHandle, IntPtr aBoundShapeHandle)
        {
            return NativeMethods.AP_PourAddBound(aPourHandle, aBoundShapeHandle);
        }

        /// <summary>
        /// Creates sequence of polygon shapes defined by their outlining (if any), aceptable aNectWidth and current PourOver-policy.
        /// Every polygon shape can comprise a set of separate local polygons being created without logical connection.
        /// Every separate local polygon, if it has, can contain set of holes.
        /// Combining of initially given shapes only takes place wthin now scope.
        /// </summary>
        /// <remarks>Used to create polygons</remarks>
        /// <param name="aPourHandle">Polygon handle</param>
        /// <param name="aNeckWidth">Smallest permissible width of pathways connecting local polygons</param>
        ///  <param name="aArcTolerance">Maximal permissible deviation between resulting polygon and ideal arc</param>
        /// <param name="aScopeParam">A pointer supposed to be passed uncnanched to the aCallBack callback</param>
        /// <param name="aCallBack">A pointer to the function being called on every polygon and its holes available</param>
        /// <returns>
        ///   A result code:
        ///   1 - if successful,
        ///   0 - if no polygon was defined as a result of calculation,
        ///   0 - if  aCallBack paprameter in NULL
        ///   -1 - in process problem
        /// </returns>
        public static int AP_PourEval(IntPtr aPourHandle, double aNeckWidth, double aArcTolerance, IntPtr aScopeParam, TAPPourEvalCallBack aCallBack)
        {
            return NativeMethods.AP_PourEval(aPourHandle, aNeckWidth, aArcTolerance, aScopeParam, aCallBack);
        }

        /// <summary>
        /// Performs a boolean operation on two polygons
        /// </summary>
        /// <remarks>Used to perform boolean operations on polygons. Path is an union of all local polygons. The number of hole is not limited.
        /// Bay is a sequence of polygons without holes.
        /// Base and tool may contain at most one path.
        /// Base and tool may be one polygon at the same time.</remarks>
        /// <param name="aClipOperation">type of a boolean operation</param>
        /// <param name="aShapeHandle1">handle to base shape</param>
        /// <param name="aPShapeHandle2">handle to tool shape</param>
        /// <param name="aScopeParam">A pointer supposed to be passed uncnanched to the aCallBack callback</param>
        /// <param name="aCallBack">A pointer to the function being called whenever any shape's part of a result becomes available</param>
        /// <returns>
        ///   A result code:
        ///   1 - if successful,
        ///   0 - if no polygon was defined as a result of calculation,
        ///   0 - if aCallBack paprameter in NULL
        /// </returns>
        public static int AP_Clip(TClipOperation aClipOperation, IntPtr aShapeHandle1, IntPtr aPShapeHandle2, IntPtr aScopeParam, TAPClipCallBack aCallBack)
        {
            return NativeMethods.AP_Clip((int)aClipOperation,aShapeHandle1,aPShapeHandle2 ,aScopeParam, aCallBack);
        }

        /// <summary>
        /// Performs a boolean operation on multiple polygons
        /// </summary>
        /// <remarks>Used to perform boolean operations on polygons. Path is an union of all local polygons. The number of hole is not limited.
        /// Bay is a sequence of polygons without holes.
        /// Every polygon may contain at most one path.
        /// If multipule polygons are to be chaged, it is resonable to use this way of function call instead of the sequence of its sequential applications.
        /// Sequential application is time-consuming</remarks>
        /// <param name="aClipOperation">type of a boolean operation</param>
        /// <param name="aShapeHandle">array of handles</param>
        /// <param name="aScopeParam">A pointer supposed to be passed uncnanched to the aCallBack callback</param>
        /// <param name="aCallBack">A pointer to the function being called whenever any shape's part of a result becomes available</param>
        /// <returns>
        ///   A result code:
        ///   1 - if successful,
        ///   0 - if no polygon was defined as a result of calculation,
        ///   0 - if aCallBack paprameter in NULL, or if array is empty
        /// </returns>
        public static int AP_GroupClip(TClipOperation aClipOperation, ref IntPtr[] aShapeHandle, IntPtr aScopeParam, TAPClipCallBack aCallBack)
        {
            // The array is pinned so the native side can read the handles in place; it is freed in
            // finally even if the call throws.
            GCHandle xHandle = GCHandle.Alloc(aShapeHandle, GCHandleType.Pinned);
            try
            {
                IntPtr xPointer = xHandle.AddrOfPinnedObject();
                return NativeMethods.AP_GroupClip((int)aClipOperation, xPointer, aShapeHandle.Length, aScopeParam, aCallBack);
            }
            finally
            {
                xHandle.Free();
            }

        }

        /// <summary>
        /// Expands a shape and output shape(s) as a result on callback.
        /// </summary>
        /// <remarks>Used to expand shape</remarks>
        /// <param name="aShapeHandle">shape handles</param>
        /// <param name="aExpansion">expansion amount</param>
        /// <param name="aScopeParam">A pointer supposed to be passed uncnanched to the aCallBack callback</param>
        /// <param name="aCallBack">A pointer to the function being called whenever any shape's part of a result becomes available</param>
        /// <returns>
        ///   A result code:
        ///   1 - if successful,
        ///   0 - if aCallBack paprameter in NULL, or if array is empty
        /// </returns>
        public static int AP_Expand(IntPtr aShapeHandle, double aExpansion, IntPtr aScopeParam, TAPClipCallBack aCallBack)
        {
            return NativeMethods.AP_Expand(aShapeHandle, aExpansion, aScopeParam, aCallBack);
        }
    }		
}
