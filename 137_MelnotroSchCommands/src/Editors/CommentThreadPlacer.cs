/*
 * Places a graphical comment thread on a schematic view in one of three ways: at a point, on a
 * graphical object, or over a rectangle dragged from a first point to a second. Each SetState
 * method records the commented object, unique id, kind, area and an "ObjectType" extra property on
 * CommentThread. UpdateSchCommentThread then pushes that state into the schematic-side thread,
 * invalidates it, and moves its popup if its location changed. Area and text coordinates go
 * through the document's coordinate converter when it has one. SetStateFromRect reads
 * placeLocation1, so SetStateFromLocation or SetStateFromObject must run first.
 */
using System;
using rt_basic;
using Basic;
using Rt_Comments.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    internal class CommentThreadPlacer : ICommentThreadPlacer
    {
        /// <summary>
        /// Half the side of the default square area built around a point when nothing is commented,
        /// so the square is 1,400,000 units across.
        /// </summary>
        private const int RectMidSize = 700000;

        private readonly ISCH_GraphicalViewInterface view;
        private readonly SCHInterfaces.ICommentThread schCommentThread;
        /// <summary>
        /// Reused helper that computes bounds for objects that do not report their own bounding
        /// rectangle; it is created once with a null argument and given each object through
        /// SetState_Object.
        /// </summary>
        private readonly IBoundingRectangle boundingRectangle;

        /// <summary>
        /// Set by SetStateFromObject and cleared to null by the point and rectangle placements;
        /// passed to the schematic thread on every update.
        /// </summary>
        private IGraphicalObject commentedObject;
        /// <summary>
        /// First placement point, stored by SetStateFromLocation and SetStateFromObject and used
        /// later as one corner by SetStateFromRect.
        /// </summary>
        private TLocation placeLocation1;
        /// <summary>
        /// Second corner, stored only by SetStateFromRect.
        /// </summary>
        private TLocation placeLocation2;
        public ISchDocument SchDocument { get; }
        public ICommentThreadGraphical CommentThread { get; }

        public CommentThreadPlacer(ISCH_GraphicalViewInterface view, ICommentThreadGraphical commentThread, SCHInterfaces.ICommentThread schCommentThread)
        {
            this.view = view;
            // The owner document is cast to ISCH_DocumentInterface without a check, so an owner of
            // another type makes the constructor throw InvalidCastException.
            this.SchDocument = ((ISCH_DocumentInterface)this.view.GetOwnerDocument()).GetIData();
            this.CommentThread = commentThread;
            this.schCommentThread = schCommentThread;
            this.boundingRectangle = new DataModel.EngineObjects.Utils.BoundingRectangle.BrNonAccessibleChildren(null);
        }

        private void UpdateSchCommentThread()
        {
            // Read before SetState so the comparison below can tell whether this update moved the
            // thread; the popup is repositioned only in that case.
            var oldPos = schCommentThread.GetState_Location();
            this.schCommentThread.SetCommentedObject(commentedObject);
            this.schCommentThread.SetState(SchDocument, (Rt_Comments.Interfaces.ICommentThread)this.CommentThread);
            schCommentThread.GraphicallyInvalidate();
            if (!DataModel.EngineObjects.Utils.GeometryUtils.LocationsEqual(schCommentThread.GetState_Location(), oldPos))
            {
                DataModel.Utils.CommentUtils.UpdateCommentThreadPopupPosition(schCommentThread, view);
            }
        }

        /// <summary>
        /// Builds a square centred on the point with Y growing upward, e.g. point (100, 200) gives
        /// Left=-699900, Top=700200, Right=700100, Bottom=-699800.
        /// </summary>
        private TCoordRect GetDefaultRectFromPoint(TLocation point)
        {
            return new TCoordRect
            {
                Left = point.X - RectMidSize,
                Top = point.Y + RectMidSize,
                Right = point.X + RectMidSize,
                Bottom = point.Y - RectMidSize
            };
        }

        /// <summary>
        /// When the document implements ISchCoordinatesConverter, each edge is converted to
        /// original coordinates and truncated toward zero, so 12.9 becomes 12 and -12.9 becomes
        /// -12. Otherwise the edges are stored unchanged.
        /// </summary>
        private void SetCommentThreadArea(ICommentThreadGraphical thread, TCoordRect area, ISchDocument document)
        {
            var converter = this.GetCoordinatesConverter(document);
            if (converter != null)
            {
                thread.SetAreaLeft((int)Math.Truncate(converter.ConvertXCoordinateToOriginal(area.Left)));
                thread.SetAreaTop((int)Math.Truncate(converter.ConvertYCoordinateToOriginal(area.Top)));
                thread.SetAreaRight((int)Math.Truncate(converter.ConvertXCoordinateToOriginal(area.Right)));
                thread.SetAreaBottom((int)Math.Truncate(converter.ConvertYCoordinateToOriginal(area.Bottom)));
            }
            else
            {
                thread.SetAreaLeft(area.Left);
                thread.SetAreaTop(area.Top);
                thread.SetAreaRight(area.Right);
                thread.SetAreaBottom(area.Bottom);
            }
        }

        private ISchCoordinatesConverter GetCoordinatesConverter(ISchDocument document)
        {
            return document as ISchCoordinatesConverter;
        }

        private void SetDefaultCommentThreadAreaFromPoint(TLocation point)
        {
            TCoordRect defaultRect = this.GetDefaultRectFromPoint(point);
            this.SetCommentThreadArea(CommentThread, defaultRect, SchDocument);
        }

        /// <summary>
        /// Point placement: clears any commented object and unique id, sets kind ctkNONE, gives the
        /// thread the default square around the point and empties ObjectType.
        /// </summary>
        public void SetStateFromLocation(TLocation location)
        {
            this.placeLocation1 = location;
            this.commentedObject = null;
            this.CommentThread.SetObjectUniqueId(string.Empty);
            this.CommentThread.SetKind(TCommentThreadKind.ctkNONE);
            this.SetDefaultCommentThreadAreaFromPoint(location);
            this.CommentThread.AddOrSetExtraProperty("ObjectType", string.Empty);
            this.UpdateSchCommentThread();
        }

        public ISchDocument GetSchDocument()
        {
            return this.SchDocument;
        }

        public ICommentThreadGraphical GetCommentThread()
        {
            return this.CommentThread;
        }
        
        /// <summary>
        /// Name per object id, indexed by the integer value of GetState_ObjectId in
        /// SetStateFromObject; an id at or beyond the array length throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] SchCommentedObjectTypes = new[]
        {
            "FirstObjectID",
            "ClipBoardContainer",
            "Note",
            "Probe",
            "Rectangle",
            "Line",
            "ConnectionLine",
            "BusEntry",
            "Arc",
            "EllipticalArc",
            "RoundRectangle",
            "Image",
            "Pie",
            "TextFrame",
            "RichTextDocument",
            "Ellipse",
            "Junction",
            "Polygon",
            "Polyline",
            "Wire",
            "Bus",
            "Bezier",
            "Label",
            "Hyperlink",
            "NetLabel",
            "Designator",
            "SchComponent",
            "Parameter",
            "ParameterSet",
            "ParameterList",
            "SheetName",
            "SheetFileName",
            "Sheet",
            "SchLib",
            "Symbol",
            "NoERC",
            "ErrorMarker",
            "Pin",
            "Port",
            "PowerObject",
            "SheetEntry",
            "SheetSymbol",
            "Template",
            "TaskHolder",
            "MapDefiner",
            "ImplementationMap",
            "Implementation",
            "ImplementationsList",
            "CrossSheetConnector",
            "CompileMask",
            "OpenBusComponent",
            "OpenBusLink",
            "OpenBusDesignator",
            "HarnessConnector",
            "HarnessEntry",
            "HarnessConnectorType",
            "SignalHarness",
            "OpenBusPort",
            "HighLevelCodeSymbol",
            "HighLevelCodeEntry",
            "OpenBusPinGroup",
            "Blanket",
            "RTFLink",
            "FSMState",
            "FSMTransition",
            "CommentThread",
            "CommentThreadNote",
            "FSMNote",
            "DiagramModule",
            "DiagramModuleName",
            "DiagramModuleSource",
            "DiagramConnector",
            "DiagramBlock",
            "DiagramHarness",
            "DiagramHarnessName",
            "DiagramHarnessSource",
            "DiagramConnectorLink",
            "DiagramPin",
            "VirtualParameter",
            "HarnessWiringDiagram",
            "HarnessLayoutDrawing",
            "HarnessComponent",
            "HarnessWire",
            "HarnessSplice",
            "HarnessLayoutLabel",
            "HarnessLayoutConnectionPoint",
            "HarnessBundle",
            "HarnessLogicalSignal",
            "HarnessPin",
            "HarnessWireLabel",
            "HarnessWireData",
            "HarnessSpliceData",
            "HarnessShield",
            "HarnessTwist",
            "HarnessNoConnect",
            "HarnessNoConnectData",
            "HarnessShieldData",
            "HarnessTwistData",
            "HarnessCable",
            "HarnessCableData",
            "ImageParameter",
            "HarnessAssociatedParts",
            "HarnessLibrary",
            "LineView",
            "HarnessBraid",
            "ObjectDefinition",
            "HarnessWireBreak",
            "AssociatedObjects",
            "ElectronicsSystemDesignDocument",
            "FunctionalBlock",
            "FunctionalConnectionLine",
            "FunctionalTextFrame",
            "SchematicBlock",
            "ReuseSheetSymbol",
            "ReuseBlockImplementationInfo",
            "LastObjectId"
        };

        /// <summary>
        /// Object placement: the area is chosen first, then the object, its unique id, kind
        /// ctkINCLUDED and its type name are recorded.
        /// </summary>
        public void SetStateFromObject(IGraphicalObject newCommentedObject, TLocation location)
        {
            this.placeLocation1 = location;
            TCoordRect tCoordRect;
            // Polylines get a zero-size area at the clicked location instead of their bounds, e.g.
            // a click at (500, 300) gives Left=Right=500 and Top=Bottom=300.
            if (newCommentedObject is SCHInterfaces.IBasicPolyline)
            {
                tCoordRect = new TCoordRect
                {
                    Left = location.X,
                    Right = location.X,
                    Top = location.Y,
                    Bottom = location.Y
                };
            }
            else if (newCommentedObject.HasOwnBoundingRectangle())
            {
                tCoordRect = newCommentedObject.GetState_OwnBoundingRectangle();
            }
            else
            {
                // Fallback for objects without their own rectangle; the shared helper is pointed
                // at this object before Calculate runs.
                this.boundingRectangle.SetState_Object(newCommentedObject);
                tCoordRect = this.boundingRectangle.Calculate();
            }

            this.commentedObject = newCommentedObject;
            this.CommentThread.SetObjectUniqueId(newCommentedObject.GetState_UniqueId());
            this.CommentThread.SetKind(TCommentThreadKind.ctkINCLUDED);
            this.SetCommentThreadArea(CommentThread, tCoordRect, SchDocument);
            this.CommentThread.AddOrSetExtraProperty("ObjectType", SchCommentedObjectTypes[(int)newCommentedObject.GetState_ObjectId()]);
            this.UpdateSchCommentThread();
        }

        /// <summary>
        /// Rectangle placement: the first corner is placeLocation1 from an earlier
        /// SetStateFromLocation or SetStateFromObject call and the second is the given point; the
        /// result is stored with kind ctkOUTSIDE and no commented object.
        /// </summary>
        public void SetStateFromRect(TLocation aLocation2)
        {
            this.placeLocation2 = aLocation2;
            var tCoordRect = new TCoordRect
            {
                x1 = this.placeLocation1.X,
                y1 = this.placeLocation1.Y,
                x2 = this.placeLocation2.X,
                y2 = this.placeLocation2.Y
            };
            // Both corners are passed by reference to ConvertToPositiveSlope and may be rewritten
            // in place before the area is stored.
            DataModel.EngineObjects.Utils.GeometryUtils.ConvertToPositiveSlope(ref tCoordRect.Location1, ref tCoordRect.Location2);

            this.commentedObject = null;
            this.CommentThread.SetObjectUniqueId("");
            this.CommentThread.SetKind(TCommentThreadKind.ctkOUTSIDE);
            this.SetCommentThreadArea(CommentThread, tCoordRect, SchDocument);
            this.CommentThread.AddOrSetExtraProperty("ObjectType", string.Empty);
            this.UpdateSchCommentThread();
        }

        /// <summary>
        /// Places the text anchor as a point: left and top are set, converted and truncated as in
        /// SetCommentThreadArea when the document is a converter, then right and bottom are copied
        /// from them so the text rectangle has zero size.
        /// </summary>
        private void SetCommentThreadTextLocation(ICommentThreadGraphical threadGraphical, TLocation location, ISchDocument document)
        {
            var converter = this.GetCoordinatesConverter(document);
            if (converter != null)
            {
                threadGraphical.SetTextLeft((int)Math.Truncate(converter.ConvertXCoordinateToOriginal(location.X)));
                threadGraphical.SetTextTop((int)Math.Truncate(converter.ConvertYCoordinateToOriginal(location.Y)));
            }
            else
            {
                threadGraphical.SetTextLeft(location.X);
                threadGraphical.SetTextTop(location.Y);
            }
            // Reads back the stored values so right and bottom match the already converted left
            // and top.
            threadGraphical.SetTextRight(threadGraphical.GetTextLeft());
            threadGraphical.SetTextBottom(threadGraphical.GetTextTop());
        }

        /// <summary>
        /// Moves only the text anchor; the commented object, kind and area keep whatever the last
        /// SetState call set.
        /// </summary>
        public void EditLocation(TLocation aLocation)
        {
            this.SetCommentThreadTextLocation(CommentThread, aLocation, SchDocument);
            this.UpdateSchCommentThread();
        }
    }
}
