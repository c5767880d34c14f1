/*
 * Mirrors an Rt_Comments comment thread as a schematic graphical object. SetState copies the
 * thread's id, kind, number, status and display text, and starts a background lookup of the
 * assignee popup text. It then places Location and Corner from the thread's area, its text rect
 * and the commented object, and rebuilds the thread's drawn polylines. The extension helpers
 * convert comment-thread rectangles to internal coordinates and pick centers and nearest corners
 * for that placement. Children in childList are reported as field objects, resized with the thread
 * and visible only while the thread is active. AddLineToCommentThread works the other way, writing
 * an SCH polyline back into the comment thread as a drawing item.
 */
using Melnotro;
using Rt_Comments.Interfaces;
using Rt_TransientObjectManager.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using Melnotro.Sch.DataModel.Descriptions;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.Base;
using OccProxy_DotNet.Contract.DataType;
using RT_SafeInterfaceList;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Edp.Classes.Utils;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using EDP_Interfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Rectangle and point helpers used when placing a comment thread.
    /// </summary>
    internal static class GeometryHelper
    {
        /// <summary>
        /// Midpoint by integer division, which truncates toward zero: Left 1 and Right 4 give X 2.
        /// </summary>
        internal static rt_basic.TLocation GetCenter(this TCoordRect rect)
        {
            return new rt_basic.TLocation()
            {
                X = (rect.Left + rect.Right) / 2,
                Y = (rect.Top + rect.Bottom) / 2
            };
        }

        /// <summary>
        /// Sorts the points by distance from fromPoint and returns the nearest. OrderBy is stable,
        /// so on a tie the earlier point in the sequence wins. An empty sequence makes First throw
        /// InvalidOperationException.
        /// </summary>
        internal static rt_basic.TLocation GetClosestPoint(this rt_basic.TLocation fromPoint, IEnumerable<rt_basic.TLocation> points)
        {
            return points
                        .Select(p => Tuple.Create(p, GeometryUtils.GetDistanceBetweenLocations(fromPoint, p)))
                        .OrderBy(x => x.Item2)
                        .Select(x => x.Item1)
                        .First();
        }

        /// <summary>
        /// Yields the corners lazily in the order (Left,Bottom), (Left,Top), (Right,Top),
        /// (Right,Bottom); this order decides ties in GetClosestPoint.
        /// </summary>
        internal static IEnumerable<rt_basic.TLocation> GetCorners(this TCoordRect rect)
        {
            yield return new rt_basic.TLocation() { X = rect.Left, Y = rect.Bottom };
            yield return new rt_basic.TLocation() { X = rect.Left, Y = rect.Top };
            yield return new rt_basic.TLocation() { X = rect.Right, Y = rect.Top };
            yield return new rt_basic.TLocation() { X = rect.Right, Y = rect.Bottom };
        }

        internal static TCoordRect ConvertToPositiveSlope(this TCoordRect rect)
        {
            // Reorders the two corner locations through GeometryUtils and returns the reordered
            // rect, so callers get the corners in the order that GeometryUtils produces.
            GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
            return rect;
        }

        internal static TCoordRect ConvertToInternalCoordinates(this TCoordRect rect, ISchDocument document)
        {
            // A document that is not a coordinate converter, or a null document, leaves the rect
            // in the coordinates it came in.
            ISchCoordinatesConverter converter = document as ISchCoordinatesConverter;
            if (converter == null)
            {
                return rect;
            }
            rect.Left   = converter.ConvertXCoordinateToInternal(rect.Left);
            rect.Top    = converter.ConvertYCoordinateToInternal(rect.Top);
            rect.Right  = converter.ConvertXCoordinateToInternal(rect.Right);
            rect.Bottom = converter.ConvertYCoordinateToInternal(rect.Bottom);
            return rect;
        }
    }

    /// <summary>
    /// Builds TCoordRect values from the separate edge getters of a graphical comment thread. The
    /// results are still in the thread's coordinates and need ConvertToInternalCoordinates.
    /// </summary>
    internal static class CommentThreadGraphicalHelper
    {
        internal static TCoordRect GetAreaRect(this ICommentThreadGraphical commentThread)
        {
            return new TCoordRect()
            {
                Left    = commentThread.GetAreaLeft(),
                Top     = commentThread.GetAreaTop(),
                Right   = commentThread.GetAreaRight(),
                Bottom  = commentThread.GetAreaBottom()
            };
        }

        internal static TCoordRect GetTextRect(this ICommentThreadGraphical commentThread)
        {
            return new TCoordRect()
            {
                Left    = commentThread.GetTextLeft(),
                Top     = commentThread.GetTextTop(),
                Right   = commentThread.GetTextRight(),
                Bottom  = commentThread.GetTextBottom()
            };
        }
    }

    public class SchCommentThread : SchGraphicalObject, SCHInterfaces.ICommentThread
    {
        #region Fields

        private string  threadId;
        private TCommentThreadKind kind;
        private string  number;
        private string  text;
        /// <summary>
        /// Empty until the background lookup started by SetState completes.
        /// </summary>
        private string  popupString;
        private int     status;
        /// <summary>
        /// Thread area in internal coordinates, set by SetCoordsFromCommentThread. It may be
        /// replaced by the commented object's bounds.
        /// </summary>
        private TCoordRect area;
        private bool isActive;
        private TCommentThreadDisplayMode displayMode;

        /// <summary>
        /// Empty means the comment is not attached to an object; SetCoordsFromCommentThread then
        /// clears commentedObject.
        /// </summary>
        private string objectUniqueId;
        /// <summary>
        /// Cached result of the lookup by objectUniqueId, reused while its unique id still matches.
        /// </summary>
        private IGraphicalObject commentedObject;

        /// <summary>
        /// Created in the constructor because Init runs right after and clears it through
        /// SetState_Default.
        /// </summary>
        private readonly List<ICommentThreadChild> childList;

        #endregion

        #region Properties

        private SchDataCommentThread DataObject { get; }

        #endregion

        #region Constructors

        private SchCommentThread(SchDataCommentThread dataObject)
            : base(dataObject)
        {
            childList = new List<ICommentThreadChild>();

            // A null argument falls back to the data object held by the base container.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataCommentThread;
        }

        /// <summary>
        /// The constructor is private, so every instance is built here and Init always runs
        /// straight after construction.
        /// </summary>
        public static SchCommentThread Create(SchDataCommentThread dataObject)
        {
            SchCommentThread schCommentThread = new(dataObject);
            schCommentThread.Init();
            return schCommentThread;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) =>
            Create(dataObject as SchDataCommentThread);

        protected override void Init()
        {
            base.Init();

            threadId = string.Empty;

            // Resets isActive and the child list for a new object.
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        #endregion

        public override TObjectId GetState_ObjectId() => TObjectId.eCommentThread;

        public bool GetIsActive() => isActive;

        public void SetIsActive(bool value) => isActive = value;

        public string GetObjectUniqueId() => objectUniqueId;

        public string GetThreadId() => threadId;

        public TCommentThreadKind GetKind() => kind;

        public string GetNumber() => number;

        public int GetStatus() => status;

        public TCoordRect GetArea() => area;

        public TCommentThreadDisplayMode GetDisplayMode() => displayMode;

        public void SetDisplayMode(TCommentThreadDisplayMode value) => displayMode = value;

        public IGraphicalObject GetCommentedObject() => commentedObject;

        public void SetCommentedObject(IGraphicalObject value) => commentedObject = value;

        public rt_basic.TLocation GetCorner() => DataObject.GetCorner();

        public void SetCorner(rt_basic.TLocation value) => DataObject.SetCorner(value);

        public rt_basic.TLocation Corner
        {
            get => GetCorner();
            set => SetCorner(value);
        }

        public rt_basic.TLocation Location
        {
            get => GetState_Location();
            set => SetState_Location(value);
        }


        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            isActive = false;
            // Clears the children but leaves the thread fields that SetState fills.
            childList.Clear();

            SetOwnerContainerForFieldObjects();
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            // Of this class's own fields, only isActive is copied.
            if (container is SchCommentThread schCommentThread)
            {
                schCommentThread.isActive = isActive;
            }
        }

        public override void SetState_xSizeySize()
        {
            base.SetState_xSizeySize();

            // Resizes each child together with the thread.
            childList.ForEach(child => child.SetState_xSizeySize());
        }

        /// <summary>
        /// Square centered on the point with half-size delta: point (0,0) gives (-750000,-750000)
        /// to (750000,750000).
        /// </summary>
        private TCoordRect GetDefaultPointBoundingRect(rt_basic.TLocation point)
        {
            int delta = 750000;

            return new TCoordRect()
            {
                Location1 = new rt_basic.TLocation() { X = point.X - delta, Y = point.Y - delta },
                Location2 = new rt_basic.TLocation() { X = point.X + delta, Y = point.Y + delta }
            };
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // The thread's own bounds are this square around Location, whatever the area or text
            // rect.
            return GetDefaultPointBoundingRect(Location);
        }

        private TCoordRect GetDefaultTextRect(TUnitSystem unitSystem, TCoordRect areaRect)
        {
            // Imperial units use one fixed size; any other unit system uses the other.
            int defaultWidth = unitSystem == TUnitSystem.eImperial ? 10500000 : 10039370;
            int defaultHeight = unitSystem == TUnitSystem.eImperial ? 5000000 : 5905512;

            // Box to the right of the area, sharing its Top: area Right 1000 and Top 2000 in
            // imperial units give Left 1000, Right 10501000, Top 2000, Bottom -4998000.
            return new TCoordRect()
            {
                Left = areaRect.Right,
                Top = areaRect.Top,
                Right = areaRect.Right + defaultWidth,
                Bottom = areaRect.Top - defaultHeight
            };
        }

        /// <summary>
        /// Walks the document's data objects, maps each to its owner and returns the first
        /// graphical owner whose unique id matches exactly. Returns null when there is no document
        /// or no match.
        /// </summary>
        private IGraphicalObject FindObjectById(string objectUniqueId, ISchDocument document)
        {
            if (document == null)
            {
                return null;
            }

            return
                new SchDataIterator((document as IDataObjectOwner)?.GetDataObject())
                    .Select(d => d.GetOwner())
                    .OfType<IGraphicalObject>()
                    .FirstOrDefault(g => string.Equals(g.GetState_UniqueId(), objectUniqueId));
        }

        private TCoordRect GetHonestOwnBoundingRectangle(IBasicPolyline polyline)
        {
            // Starts from the default rect and widens it with each vertex, indexed from 1. With no
            // vertices the default rect is returned unchanged.
            TCoordRect rect = RtSchematicExt.DefaultMaxMinRect;
            for (int i = 1, n = polyline.GetState_VerticesCount(); i <= n; ++i)
            {
                rt_basic.TLocation vertex = polyline.GetState_Vertex(i);

                rect.Left = Math.Min(rect.Left, vertex.X);
                rect.Right = Math.Max(rect.Right, vertex.X);
                rect.Bottom = Math.Min(rect.Bottom, vertex.Y);
                rect.Top = Math.Max(rect.Top, vertex.Y);
            }
            return rect;
        }

        private bool SetCoordsFromCommentThread(ICommentThreadGraphical commentThread, ISchDocument document)
        {
            // The area first comes from the thread itself; the commented object may override it
            // below.
            area = CommentThreadGraphicalHelper.GetAreaRect(commentThread).ConvertToInternalCoordinates(document);

            if (!string.IsNullOrEmpty(objectUniqueId))
            {
                // Looks the object up again only when nothing is cached or the cached object's id
                // differs.
                if (commentedObject == null || !string.Equals(commentedObject.GetState_UniqueId(), objectUniqueId))
                {
                    commentedObject = FindObjectById(objectUniqueId, document);
                }

                if (commentedObject != null)
                {
                    if (commentedObject is IBasicPolyline polyline)
                    {
                        if (GeometryUtils.IsCoordRectEmpty(area) || !GeometryUtils.LocationsEqual(area.Location1, area.Location2))
                        {
                            // When comments are imported, the object, the comment is attached to, derives its bounding rect from
                            // its parent, which is causing discrepancies between sch objects location and their siblings.
                            area = GetHonestOwnBoundingRectangle(polyline);
                        }
                    }
                    else
                    {
                        // For any object that is not a polyline, the area is always replaced by
                        // the object's computed bounding rectangle.
                        area = new Utils.BoundingRectangle.BrNoParameter(commentedObject).Calculate();
                    }
                }
            }
            else
            {
                commentedObject = null;
            }

            // Without a usable area nothing is placed: false is returned and Location and Corner
            // keep their earlier values.
            if (GeometryUtils.IsCoordRectEmpty(area))
            {
                return false;
            }

            TCoordRect textRect = CommentThreadGraphicalHelper.GetTextRect(commentThread);
            // An empty text rect means the thread has no text box; only a non-empty one is
            // converted and reordered.
            bool hasTextRect = !GeometryUtils.IsCoordRectEmpty(textRect);
            if (hasTextRect)
            {
                textRect = textRect.ConvertToInternalCoordinates(document).ConvertToPositiveSlope();
            }

            if (kind == TCommentThreadKind.eLarge || kind == TCommentThreadKind.eSmall)
            {
                // Area, Corner: center is set, Location: closest corner is set.
                Corner = GeometryHelper.GetCenter(area);
                // With no text box, Location falls back to the area center.
                Location = hasTextRect ? Corner.GetClosestPoint(textRect.GetCorners()) : Corner;
            }
            else if (kind == TCommentThreadKind.eLine && commentedObject is IBasicPolyline && !hasTextRect && GeometryUtils.LocationsEqual(area.Location1, area.Location2))
            {
                // Everything is set to center.
                Location = GeometryHelper.GetCenter(area);
                Corner = Location;
            }
            else
            {
                // Location: top text rect corner closest to the area center, Corner: area corner closest to Location.
                if (!hasTextRect)
                {
                    // Uses a default box to the right of the area; document must be non-null here,
                    // because its unit system is read.
                    textRect = GetDefaultTextRect(document.GetState_UnitSystem(), area);
                }

                // Picks the text box's (Left,Top) or (Right,Top) point nearest the area center.
                // Example: center (0,0), Left 100, Right 500, Top 200 gives (100,200).
                Location = GeometryHelper.GetCenter(area).GetClosestPoint(new[] { new rt_basic.TLocation { X = textRect.Left, Y = textRect.Top }, new rt_basic.TLocation { X = textRect.Right, Y = textRect.Top } });
                // With a default text box, Corner stays at Location.
                Corner = hasTextRect ? Location.GetClosestPoint(area.GetCorners()) : Location;
            }

            return true;
        }

        private void SetTextFromCommentThread(Rt_Comments.Interfaces.ICommentThread commentThread)
        {
            // A non-empty LwTaskId together with a non-empty LwTaskHrid shows the LwTaskHrid
            // value. Every other case shows the thread number.
            if (!string.IsNullOrEmpty(commentThread.GetExtraProperty("LwTaskId")))
            {
                string brief = commentThread.GetExtraProperty("LwTaskHrid");
                if (!string.IsNullOrEmpty(brief))
                {
                    text = brief;
                    return;
                }
            }

            text = commentThread.GetNumber();
        }

        private string GetPopupString(Rt_Comments.Interfaces.ICommentThread commentThread)
        {
            string assignedToId = commentThread.GetAssignedToId();
            if (string.IsNullOrEmpty(assignedToId))
            {
                return string.Empty;
            }

            // Compares case-insensitively with the current user's GUID. A missing server manager
            // or user info gives null, which does not match a non-empty id.
            if (string.Equals(assignedToId, EDP.Utils.GetDXPServerManager()?.GetUserInfo()?.GetGUID(), StringComparison.OrdinalIgnoreCase))
            {
                return "Assigned to You";
            }

            IUserProfile user = commentThread.GetAssignedTo();
            string globalUserId = user?.GetGlobalUserId();
            // Second check: the assignee's global user id against the portal operator GUID, also
            // case-insensitive.
            if (!string.IsNullOrEmpty(globalUserId) && string.Equals(globalUserId, DXP.GlobalVars.Portal.OperatorGUID(), StringComparison.OrdinalIgnoreCase))
            {
                return "Assigned to You";
            }

            // A null profile makes both names concatenate as empty, giving "Assigned to " followed
            // by one more space.
            return "Assigned to " + user?.GetFirstName() + " " + user?.GetLastName();
        }

        /// <summary>
        /// Clears popupString, then computes the text on the thread pool. SetState resumes at the
        /// await, so GetState_PopupString returns empty until the lookup finishes.
        /// </summary>
        private async void SetPopupStringFromCommentThreadAsync(Rt_Comments.Interfaces.ICommentThread commentThread)
        {
            popupString = string.Empty;
            string valueAsync = await Task.Run(() => GetPopupString(commentThread));
            popupString = valueAsync;
        }

        /// <summary>
        /// Order matters: objectUniqueId is stored before SetCoordsFromCommentThread reads it, and
        /// the children are cleared before the polylines are rebuilt. The cast throws
        /// InvalidCastException if the thread does not implement ICommentThreadGraphical.
        /// </summary>
        public void SetState(ISchDocument document, Rt_Comments.Interfaces.ICommentThread commentThread)
        {
            threadId = commentThread.GetThreadId();
            kind = commentThread.GetKind();
            number = commentThread.GetNumber();
            status = commentThread.GetStatus();
            SetTextFromCommentThread(commentThread);
            SetPopupStringFromCommentThreadAsync(commentThread);

            ICommentThreadGraphical commentThreadGraphical = (ICommentThreadGraphical)commentThread;

            objectUniqueId = commentThreadGraphical.GetObjectUniqueId();

            SetCoordsFromCommentThread(commentThreadGraphical, document);

            childList.Clear();

            int drawingItemCount = commentThreadGraphical.GetDrawingItemCount();
            // read polylines if they exist
            if (drawingItemCount > 0)
            {
                // Created only when drawing items exist. This single review object collects every
                // polyline and is linked to this thread.
                SchReviewGraphicalObject schReviewGraphicalObject = SchReviewGraphicalObject.Create(null);
                schReviewGraphicalObject.SetCommentThread(this);
                for (int index = 0; index < drawingItemCount; index++)
                {
                    // Drawing items that are not polylines are skipped.
                    if (commentThreadGraphical.GetDrawingItem(index) is IPolylineDrawingItem polylineDrawingItem)
                    {
                        SchPolyline schPolyline = SchPolyline.Create(null);

                        // convert to SCH polyline
                        // set default values
                        schPolyline.SetState_LineStyle(TLineStyle.eLineStyleSolid);
                        schPolyline.SetState_IsSolid(true);
                        schPolyline.SetState_Transparent(false);

                        // custom values
                        schPolyline.SetState_LineWidth((TSize)polylineDrawingItem.GetLineSize());
                        schPolyline.SetState_Color(polylineDrawingItem.GetColor());

                        List<rt_basic.TLocation> vertices = GetVerticesFromPolylineDrawingItem(polylineDrawingItem);
                        // Only the first vertex is tested, so at most one vertex is dropped.
                        if (vertices.Count > 0)
                        {
                            // API doc recommends to treat points at (0, 0) and (int.MaxValue, int.MaxValue) as invalid...
                            if ((vertices[0].X == 0 && vertices[0].Y == 0) || (vertices[0].X == int.MaxValue && vertices[0].Y == int.MaxValue))
                            {
                                vertices.RemoveAt(0);
                            }
                        }

                        // The count is set before the vertices, which SCH polylines index from 1.
                        schPolyline.SetState_VerticesCount(vertices.Count);
                        for (int i = 0; i < vertices.Count; i++)
                        {
                            schPolyline.SetState_Vertex(i + 1, vertices[i]);
                        }

                        schReviewGraphicalObject.AddLine(schPolyline);
                    }
                }

                // Bounds are recomputed once, after all lines are added.
                schReviewGraphicalObject.UpdateBounds();
            }

            // Redraws after the fields and geometry have changed.
            GraphicallyInvalidate();
        }

        /// <summary>
        /// Copies the drawing item's vertices, indexed from 0, into a list in the same order.
        /// </summary>
        private List<rt_basic.TLocation> GetVerticesFromPolylineDrawingItem(IPolylineDrawingItem polyline)
        {
            int count = polyline.GetVerticesCount();
            List<rt_basic.TLocation> points = new List<rt_basic.TLocation>(count);
            for (int i = 0; i < count; i++)
            {
                Basic.TPoint v = polyline.GetVertex(i);
                points.Add(new rt_basic.TLocation() { X = v.X, Y = v.Y });
            }

            return points;
        }
        #region Children

        /// <summary>
        /// Reports only children that are also SchBasicContainer; other ICommentThreadChild
        /// implementations are left out.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            foreach (SchBasicContainer graphicalObject in childList.OfType<SchBasicContainer>())
            {
                list.Add(graphicalObject);
            }
        }

        public ISafeInterfaceList GetChildList()
        {
            // Builds a new list on each call, so a list already returned is not changed by later
            // AddChild or RemoveChild calls.
            return new SafeInterfaceList(childList.Select(child => (object)child).ToList());
        }

        public void AddChild(ICommentThreadChild child)
        {
            // Does not check for duplicates, so the same child can be added twice.
            childList.Add(child);
        }

        public void RemoveChild(ICommentThreadChild child)
        {
            // Removes only the first matching entry.
            childList.Remove(child);
        }

        public bool IsChildVisible(ICommentThreadChild child)
        {
            // Every child's visibility follows the thread's active flag.
            return GetIsActive();
        }

        #endregion

        /// <summary>
        /// Inverse of the polyline reading in SetState: copies the vertices in order, the line
        /// width and the color into a new polyline drawing item, then adds that item to the thread.
        /// </summary>
        public void AddLineToCommentThread(Rt_Comments.Interfaces.ICommentThread commentThread, IPolyline polyline)
        {
            ICommentThreadGraphical commentThreadGraphical = (ICommentThreadGraphical)commentThread;
            IDrawingItem drawingItem = commentThreadGraphical.CreateDrawingItem(TDrawingItemType.ditPolyline);
            IPolylineDrawingItem polylineDrawingItem = (IPolylineDrawingItem)drawingItem;
            // polyline vertices are indexed from 1
            int count = polyline.GetState_VerticesCount();
            for (int i = 1; i <= count; i++)
            {
                rt_basic.TLocation coordState = polyline.GetState_Vertex(i);
                polylineDrawingItem.AddVertex(new Basic.TPoint() { X = coordState.X, Y = coordState.Y });
            }
            // The width is cast straight between the two size types, so their numeric values must
            // correspond.
            polylineDrawingItem.SetLineSize((Rt_Comments.Interfaces.TDrawingLineSize)polyline.GetState_LineWidth());
            polylineDrawingItem.SetColor(polyline.GetState_Color());

            commentThreadGraphical.AddDrawingItem(drawingItem);
        }

        public override string GetState_Text() => text;

        /// <summary>
        /// Replaces the text set by SetState until the next SetState; null is stored as given.
        /// </summary>
        public override void SetState_Text(string text) => this.text = text;

        public override string GetState_PopupString() => popupString;
    }
}
