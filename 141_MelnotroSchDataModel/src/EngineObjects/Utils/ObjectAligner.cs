/*
 * Aligns or spaces the selected graphical objects of a schematic document and records the moves
 * through the command manager. Each public align method maps to a horizontal and vertical mode
 * pair and calls PerformAlignment. That method wraps the work in a server process and a command
 * transaction, measures the enclosing rectangle of the selected first-level spatial objects with
 * text-free bounding rectangles, and applies the horizontal mode before the vertical one. Every
 * move passes through MoveObjectByXy, which snaps the target location to the snap grid when
 * moveToGrid is set and the document's grid is on. AlignObjectsOnGrid bypasses this path and lets
 * the command manager grid the selection.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.TraceService.Utils;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class ObjectAligner : IObjectAligner
    {
        private readonly ISCHServerInterface schServer;
        private readonly ISchDocument document;
        private readonly ISchCommandManagerExt cmdManager;
        /// <summary>
        /// Starts false and is changed only by the user dialog in AlignObjects; the value then
        /// stays in effect for later align calls on this instance.
        /// </summary>
        private bool moveToGrid;

        public ObjectAligner(ISchDocument document, ISchCommandManagerExt cmdManager, ISCHServerInterface schServer)
        {
            this.document = document;
            moveToGrid = false;
            this.cmdManager = cmdManager;
            this.schServer = schServer;
        }

        /// <summary>
        /// Top and bottom alignments pass eNoChange horizontally; left, right and horizontal centre
        /// pass it vertically.
        /// </summary>
        public void AlignTop()
        {
            PerformAlignment(TAlignmentMode.eNoChange, TAlignmentMode.eAlignTop);
        }

        public void AlignBottom()
        {
            PerformAlignment(TAlignmentMode.eNoChange, TAlignmentMode.eAlignBottom);
        }

        public void AlignLeft()
        {
            PerformAlignment(TAlignmentMode.eAlignLeft, TAlignmentMode.eNoChange);
        }

        public void AlignRight()
        {
            PerformAlignment(TAlignmentMode.eAlignRight, TAlignmentMode.eNoChange);
        }

        public void AlignCenterHorizontal()
        {
            PerformAlignment(TAlignmentMode.eAlignCenter, TAlignmentMode.eNoChange);
        }

        public void AlignCenterVertical()
        {
            PerformAlignment(TAlignmentMode.eNoChange, TAlignmentMode.eAlignCenter);
        }

        public void AlignSpaceEquallyHorizontal()
        {
            PerformAlignment(TAlignmentMode.eAlignSpaceEqually, TAlignmentMode.eNoChange);
        }

        public void AlignSpaceEquallyVertical()
        {
            PerformAlignment(TAlignmentMode.eNoChange, TAlignmentMode.eAlignSpaceEqually);
        }

        /// <summary>
        /// The helper fills moveToGrid and both modes through ref; when it returns false nothing is
        /// aligned.
        /// </summary>
        public void AlignObjects()
        {
            TAlignmentMode horizontalAlign = TAlignmentMode.eNoChange;
            TAlignmentMode verticalAlign = TAlignmentMode.eNoChange;
            if (SchDataModel.Instance.Helper.Import_FromUser_ObjectAligner(ref moveToGrid, ref horizontalAlign, ref verticalAlign))
            {
                PerformAlignment(horizontalAlign, verticalAlign);
            }
        }

        public void AlignObjectsOnGrid()
        {
            // The transaction is begun before the selection is handed over, and the grid move is
            // applied before UpdateSchData and StoreChanges commit it.
            cmdManager.BeginTransaction(TSchCommandType.eAlignObjectsToGrid);
            cmdManager.SetSelectedObjects(document.GetState_SelectedObjects());
            cmdManager.AlignToGrid();
            cmdManager.UpdateSchData();
            cmdManager.StoreChanges();
        }

        /// <summary>
        /// Integer division truncates toward zero, so negatives round up: 15 with grid 10 gives 10,
        /// while -15 gives -10; gridSize must be nonzero.
        /// </summary>
        private static int GridDown(int n, int gridSize)
        {
            return (n / gridSize) * gridSize;
        }

        /// <summary>
        /// Chooses the nearer of the two candidates per axis; on a tie the down value wins, e.g. x
        /// 15 with grid 10 compares 20 and 10, both 5 away, and keeps 10.
        /// </summary>
        private static void GridXy(ref int x, ref int y, int gridSize)
        {
            int gridUpX = GridUp(x, gridSize);
            int gridDownX = GridDown(x, gridSize);
            int gridUpY = GridUp(y, gridSize);
            int gridDownY = GridDown(y, gridSize);

            x = Math.Abs(x - gridUpX) < Math.Abs(x - gridDownX) ? gridUpX : gridDownX;
            y = Math.Abs(y - gridUpY) < Math.Abs(y - gridDownY) ? gridUpY : gridDownY;
        }

        /// <summary>
        /// Orders by the stored coordinate and breaks ties by the sum X+Y of each object's
        /// location; PerformSpaceEqually uses it for both directions.
        /// </summary>
        private static int CompareHorizontal((int, IGraphicalObject) aItem1, (int, IGraphicalObject) aItem2)
        {
            int returnValue = aItem1.Item1 - aItem2.Item1;
            if (returnValue == 0)
            {
                returnValue = (aItem1.Item2.GetState_Location().X + aItem1.Item2.GetState_Location().Y) -
                    (aItem2.Item2.GetState_Location().X + aItem2.Item2.GetState_Location().Y);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns n when already on the grid, else one grid step above the truncated value: 15
        /// gives 20, and -15 gives 0 because truncation first yields -10.
        /// </summary>
        private static int GridUp(int n, int gridSize)
        {
            int a = (n / gridSize) * gridSize;
            if (a == n)
            {
                return n;
            }
            return a + gridSize;
        }

        /// <summary>
        /// Reuses the shared bounding-rectangle object by pointing it at obj; the midpoint uses
        /// integer division and does not depend on which corner is which.
        /// </summary>
        private static int GetCoordinate(IGraphicalObject obj, IBoundingRectangle boundingRectangle, bool horizontal)
        {
            boundingRectangle.SetState_Object(obj);
            TCoordRect coordRect = boundingRectangle.Calculate();
            if (horizontal)
            {
                return (coordRect.Left + coordRect.Right) / 2;
            }

            return (coordRect.Top + coordRect.Bottom) / 2;
        }

        /// <summary>
        /// This is the main method that decides which kind of alignment
        /// is to be carried out. First function call will be for Horizontal
        /// Alignment while second call will be for vertical Alignment.
        /// </summary>
        private void PerformAlignment(TAlignmentMode horizontalAlign, TAlignmentMode verticalAlign)
        {
            // The outer finally always resets the server process; the inner finally runs
            // UpdateSchData and StoreChanges even if an alignment step throws.
            schServer.InitProcess();
            try
            {
                cmdManager.BeginTransaction(TSchCommandType.eAlignObjects);
                try
                {
                    TObjectSet set = new TObjectSet();
                    // set is passed by ref to the factory; this rectangle type leaves text out of
                    // the measured bounds.
                    IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
                    // Seed for accumulating the enclosing rectangle of every selected first-level
                    // spatial object.
                    var rect = RtSchematicExt.DefaultMaxMinRect;
                    foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
                    {
                        if (!item.GetState_Selection()) continue;
                        boundingRectangle.SetState_Object(item);
                        rect = GeometryUtils.EnclosingRectangle(boundingRectangle.Calculate(), rect);
                    }

                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Both modes use this one rectangle, measured before any move, so vertical
                    // alignment targets the original top and bottom.
                    PerformHorizontalAlign(rect, horizontalAlign);
                    PerformVerticalAlign(rect, verticalAlign);
                }
                finally
                {
                    cmdManager.UpdateSchData();
                    cmdManager.StoreChanges();
                }
            }
            finally
            {
                schServer.ResetProcess();
            }
        }

        /// <summary>
        /// eNoChange and any mode without a case leave X untouched; eAlignSpaceEqually ignores rect
        /// and measures the selection itself.
        /// </summary>
        private void PerformHorizontalAlign(TCoordRect rect, TAlignmentMode horizontalAlign)
        {
            switch (horizontalAlign)
            {
                case TAlignmentMode.eNoChange:
                    break;
                case TAlignmentMode.eAlignLeft:
                    PerformAlignLeft(rect.Left);
                    break;
                case TAlignmentMode.eAlignCenter:
                    // Integer midpoint, e.g. Left 100 and Right 205 give 152.
                    PerformAlignHorizontalCenter((rect.Right + rect.Left) / 2);
                    break;
                case TAlignmentMode.eAlignRight:
                    PerformAlignRight(rect.Right);
                    break;
                case TAlignmentMode.eAlignSpaceEqually:
                    PerformSpaceEqually(true);
                    break;
            }
        }

        /// <summary>
        /// Mirror of PerformHorizontalAlign for Y; eAlignCenter here means the vertical midpoint of
        /// rect.
        /// </summary>
        private void PerformVerticalAlign(TCoordRect rect, TAlignmentMode verticalAlign)
        {
            switch (verticalAlign)
            {
                case TAlignmentMode.eNoChange:
                    break;
                case TAlignmentMode.eAlignTop:
                    PerformAlignTop(rect.Top);
                    break;
                case TAlignmentMode.eAlignCenter:
                    PerformAlignVerticalCenter((rect.Top + rect.Bottom) / 2);
                    break;
                case TAlignmentMode.eAlignBottom:
                    PerformAlignBottom(rect.Bottom);
                    break;
                case TAlignmentMode.eAlignSpaceEqually:
                    PerformSpaceEqually(false);
                    break;
            }
        }

        /// <summary>
        /// This function aligns all the selected objects according to the left end
        /// </summary>
        private void PerformAlignLeft(int left)
        {
            // Each object's rectangle is normalized with ConvertToPositiveSlope before its edges
            // are read, as in PerformAlignment.
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Shifts only in X so the object's bounding left edge lands on the target,
                    // e.g. target 100 with own left 140 moves by -40.
                    MoveObjectByXy(item, left - rect.Left, 0);
                }
            }
        }

        /// <summary>
        /// This function aligns all the selected objects according to Horizontal center
        /// </summary>
        private void PerformAlignHorizontalCenter(int center)
        {
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Offset from the object's own bounding midpoint to the target, e.g. center
                    // 150 and own edges 100 and 160 move by +20.
                    MoveObjectByXy(item, center - (rect.Right + rect.Left) / 2, 0);
                }
            }
        }

        private void PerformAlignRight(int right)
        {
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Moves the bounding right edge onto the target in X only.
                    MoveObjectByXy(item, right - rect.Right, 0);
                }
            }
        }

        /// <summary>
        /// Takes the document's selection through At and drops objects on a schematic block; unlike
        /// the other align methods it does not iterate the spatial object kinds.
        /// </summary>
        private IList<IGraphicalObject> GetSelectedObjects()
        {
            ISelectedObjects schSelectedObjects = document.GetState_SelectedObjects();
            return schSelectedObjects.Count()
                .GetObjects(schSelectedObjects.At)
                .Where(g=>!g.IsOnSchematicBlock())
                .ToList();
        }

        private void PerformSpaceEqually(bool horizontal)
        {
            var items = GetSelectedObjects();
            int itemsCount = items.Count;
            // The first and last objects stay put, so fewer than three leaves nothing to
            // redistribute.
            if (itemsCount < 3)
            {
                return;
            }
            List<(int, IGraphicalObject)> list = new List<(int, IGraphicalObject)>();
            TObjectSet set = new TObjectSet();
            // One bounding-rectangle object is reused for every item through GetCoordinate.
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            list.Capacity = itemsCount;
            foreach(IGraphicalObject item in items)
            {
                list.Add((GetCoordinate(item, boundingRectangle, horizontal), item));
            }

            // Sorted ascending by centre, so list[0] and the last entry are the fixed ends.
            list.Sort((Comparison<(int, IGraphicalObject)>)CompareHorizontal);
            int firstCoordinate = list[0].Item1;
            // Step is the span divided by the gaps with truncation: centres 0, 10, 20 and 101 give
            // step 33, placing the two inner objects at 33 and 66 while the last stays at 101.
            int step = (list[itemsCount - 1].Item1 - firstCoordinate) / (itemsCount - 1);
            int currentCoordinate = firstCoordinate;

            // Only interior items move, each by the difference between its slot and its measured
            // centre, in X or Y depending on horizontal.
            for (int i = 1; i <= itemsCount - 2; i++)
            {
                IGraphicalObject item = list[i].Item2;
                currentCoordinate += step;
                // A horizontal move leaves Y unchanged here, but MoveObjectByXy may still snap Y
                // when gridding is active.
                if (horizontal)
                {
                    MoveObjectByXy(item, currentCoordinate - list[i].Item1, 0);
                }
                else
                {
                    MoveObjectByXy(item, 0, currentCoordinate - list[i].Item1);
                }
            }
        }

        private void PerformAlignTop(int top)
        {
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Moves the bounding top edge onto the target in Y only.
                    MoveObjectByXy(item, 0, top - rect.Top);
                }
            }
        }

        private void PerformAlignVerticalCenter(int center)
        {
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Integer offset from the object's own vertical midpoint to the shared center.
                    MoveObjectByXy(item, 0, center - (rect.Top + rect.Bottom) / 2);
                }
            }
        }

        private void PerformAlignBottom(int bottom)
        {
            TObjectSet set = new TObjectSet();
            IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBounding_RectWithNoText, null, ref set);
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                if (item.GetState_Selection())
                {
                    boundingRectangle.SetState_Object(item);
                    TCoordRect rect = boundingRectangle.Calculate();
                    GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
                    // Moves the bounding bottom edge onto the target in Y only.
                    MoveObjectByXy(item, 0, bottom - rect.Bottom);
                }
            }
        }

        /// <summary>
        /// This function moves given objects by x and y values, using transaction manager.
        /// The values are also gridded for the document, if applicable.
        /// </summary>
        private void MoveObjectByXy(IGraphicalObject g, int x, int y)
        {
            // Snapping works on the object's location, not its bounding rectangle, and on both
            // axes: location (103, 47) with offset (-40, 0) and grid 10 targets (63, 47), snaps to
            // (60, 50), and becomes offset (-43, 3).
            if (moveToGrid && document.GetState_SnapGridOn())
            {
                x = g.GetState_Location().X + x;
                y = g.GetState_Location().Y + y;
                GridXy(ref x, ref y, document.GetState_SnapGridSize());
                x = x - g.GetState_Location().X;
                y = y - g.GetState_Location().Y;
            }

            // Selects g as the command manager's object before Move applies the offset to it.
            cmdManager.SetObject(g);
            cmdManager.Move(x, y);
        }
    }
}
