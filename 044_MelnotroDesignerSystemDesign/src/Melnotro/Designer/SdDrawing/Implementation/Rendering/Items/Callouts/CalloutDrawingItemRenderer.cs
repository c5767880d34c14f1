/*
 * Renders a callout item: a leader line from an anchored target point, an optional horizontal
 * elbow, a text tag, an optional reference border and an arrow. The tag text and border style come
 * from the callout's first source, either parameter-processed custom text or the number of a
 * numbered note looked up through the note numbering service. Every geometric result is derived
 * again from the anchor location resolved by the snapping service plus the Leader vector, and the
 * control point, bounds, selection indicator and hit-test line all share that pair of points.
 * Callout property changes, note renumbering and project notifications all lead into
 * OnGeometryChanged, which refreshes control points and ControlLocation before invalidating.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Callouts
{
    using Math = System.Math;
    class CalloutDrawingItemRenderer : DrawingItemRendererBase, ICalloutDrawingItemRenderer
    {
        /// <summary>
        /// Callout snapping service
        /// </summary>
        [Import]
        private ICalloutSnappingService calloutSnappingService;
        /// <summary>
        /// Supplies the formatted text whose Width and Height drive all elbow, tag and border
        /// offsets in InternalRender.
        /// </summary>
        [Import]
        private ITextCachingService textCachingService;
        /// <summary>
        /// Resolves note element ids to numbered notes for both the tag text and the border style,
        /// and its DocumentNotesChanged event triggers a geometry refresh.
        /// </summary>
        [Import]
        private INoteNumberingService noteNumberingService;
        /// <summary>
        /// Expands parameters inside custom callout text, with the callout passed as context.
        /// </summary>
        [Import]
        private IDocumentParameterService documentParameterService;
        [Import]
        private IBorderDrawingService borderDrawingService;
        [Import]
        private IArrowDrawingService arrowDrawingService;

        /// <summary>
        /// Constructor
        /// </summary>
        public CalloutDrawingItemRenderer(CalloutDocumentItem callout, IDrawingPageRenderer pageRenderer)
            : base(callout, pageRenderer)
        {
            Callout = callout;
            // Only the callout's own events are hooked here, because fields marked [Import] are
            // filled by composition after construction, so the note numbering subscription waits
            // for OnRendererInitialized.
            Callout.PropertyChanged += Callout_PropertyChanged;
            UI.OnProjectChangedNotificationReceived += UI_OnProjectChangedNotificationReceived;
        }


        /// <summary>
        /// Called when renderer is initialized
        /// </summary>
        public override void OnRendererInitialized()
        {
            base.OnRendererInitialized();
            // Runs the first full geometry refresh so control points and ControlLocation are set
            // before the item is drawn.
            OnGeometryChanged(true);

            // Renumbering notes can change the tag text or border style of note-sourced callouts,
            // so it triggers a geometry refresh.
            noteNumberingService.DocumentNotesChanged += NoteNumberingService_DocumentNotesChanged;
            Callout.Document.PropertyChanged += Document_PropertyChanged;
        }

        private void UI_OnProjectChangedNotificationReceived(object sender, DxpNotificationEventArgs e)
        {
            // Any project notification recomputes geometry with invalidation, whatever the
            // notification carries.
            OnGeometryChanged(true);
        }

        private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// When disposing, detaches all four handlers subscribed in the constructor and
        /// OnRendererInitialized, so the callout, its document, the numbering service and project
        /// notifications stop calling into this renderer; the base class is disposed first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (Callout != null)
                {
                    Callout.PropertyChanged -= Callout_PropertyChanged;
                }

                noteNumberingService.DocumentNotesChanged -= NoteNumberingService_DocumentNotesChanged;
                Callout.Document.PropertyChanged -= Document_PropertyChanged;
                UI.OnProjectChangedNotificationReceived -= UI_OnProjectChangedNotificationReceived;
            }
        }

        private void NoteNumberingService_DocumentNotesChanged(object sender, DrawingDocumentEventArgs e)
        {
            OnGeometryChanged(true);
        }

        /// <summary>
        /// <see cref="DrawingItem"/>
        /// </summary>
        public override DrawingDocumentItem DrawingItem 
        { 
            // Returns the same callout passed to the constructor.
            get { return Callout; } 
        }

        /// <summary>
        /// <see cref="ICalloutDrawingItemRenderer.Callout"/>
        /// </summary>
        public CalloutDocumentItem Callout { get; private set; }

        #region Geometry

        /// <summary>
        /// Called when the geometry of the rendered item has changed
        /// </summary>
        /// <param name="invalidate">Invalidation flag</param>
        public override void OnGeometryChanged(bool invalidate)
        {
            // Order matters: control points are refreshed first, then ControlLocation is taken
            // from the new bounds, and only then does the base class handle the change with the
            // invalidate flag.
            OnControlPointsChanged();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        /// <summary>
        /// Text.
        /// </summary>
        private string GetTagText()
        {
            // Only the first source is used, and LINQ First throws InvalidOperationException when
            // Sources is empty. Custom text goes through ProcessParameters with this callout as
            // context, note sources show the note number, and any other source type throws.
            CalloutSource source = Callout.Sources.First();
            if (source.SourceType == CalloutSourceType.CustomText)
            {
                return documentParameterService.ProcessParameters(source.CustomText, Callout);
            }
            else if (source.SourceType == CalloutSourceType.NoteItem)
            {
                return GetNoteItemTagText(source);
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Text.
        /// </summary>
        private string GetNoteItemTagText(CalloutSource source)
        {
            // A note source without an element id, or whose id no longer resolves in the document,
            // yields an empty tag rather than an error.
            if (source.NoteElementId == null)
            {
                return string.Empty;
            }

            NumberedNoteElement noteElementItem = noteNumberingService.GetNoteElementItemById(Callout.Document, source.NoteElementId);

            if (noteElementItem == null)
            {
                return string.Empty;
            }

            return noteElementItem.Number;
        }

        /// <summary>
        /// Border types.
        /// </summary>
        private ReferenceBorderStyle GetBorderStyle()
        {
            // Mirrors GetTagText: custom text carries its own BorderStyle, while a note source
            // takes the style of the resolved note element and falls back to None when the element
            // is not found; other source types throw.
            CalloutSource source = Callout.Sources.First();
            if (source.SourceType == CalloutSourceType.CustomText)
            {
                return source.BorderStyle;
            }
            else if (source.SourceType == CalloutSourceType.NoteItem)
            {
                NumberedNoteElement noteElementItem = noteNumberingService.GetNoteElementItemById(Callout.Document, source.NoteElementId);
                if (noteElementItem == null)
                {
                    return ReferenceBorderStyle.None;
                }

                return noteElementItem.Element.BorderStyle;
            }
            else
            {
                throw new Exception();
            }
        }

        #endregion Geometry

        #region Render

        /// <summary>
        /// Draws the specified item with given drawing context
        /// </summary>
        /// <param name="wrapper">Drawing context wrapper</param>
        protected override void InternalRender(DrawingContextWrapper wrapper)
        {
            // Drawing calls on pageWrapper take page coordinates; the arrow head and hit-test line
            // further down instead use RealContext with points converted through
            // PointOnPageToCanvas.
            PageCoordsAdapterDrawingContextWrapper pageWrapper = new PageCoordsAdapterDrawingContextWrapper(wrapper, PageRenderer);

            CalloutDocumentItem callout = Callout;
            // The target point is the first location returned for the anchor, and the leader end
            // is offset from it by the Leader vector, which the single control point edits.
            Point targetPoint = (Point)this.calloutSnappingService.GetAnchorLocationOnPage(PageRenderer, callout.TargetAnchor)[0];
            Point leaderEndPoint = targetPoint + callout.Leader;

            CalloutSource source = callout.Sources.First();
            double textPadding = MeasurementUnitsHelper.MmsToPoints(2);
            double paddingBelowText = MeasurementUnitsHelper.MmsToPoints(1);
            //border
            ReferenceBorderStyle borderStyle = GetBorderStyle();
            // Both branches give MmsToPoints(2), since textPadding holds that same value.
            double borderPadding = (borderStyle == ReferenceBorderStyle.None) ? MeasurementUnitsHelper.MmsToPoints(2) : textPadding;
            string text = GetTagText();
            // The text is formatted left-aligned in black only to measure its Width and Height;
            // the visible text is drawn later in the line colour.
            IFormattedText formattedText = textCachingService.GetFormattedText(text, callout.FontStyle, Colors.Black, HorizontalAlignment.Left);

            Point elbowStartPoint, elbowEndPoint;
            // Elbow end is where the horizontal segment meets the tag and elbow start is where the
            // text begins. With NoElbow the text sits beside the leader end: on the Left its right
            // edge stops borderPadding short of it, on the Right it starts borderPadding past it.
            if (callout.ElbowStyle == CalloutElbowStyle.NoElbow)
            {
                elbowEndPoint = leaderEndPoint;
                if (callout.ElbowPosition == CalloutElbowPosition.Left)
                {
                    elbowStartPoint = leaderEndPoint - new Vector(borderPadding + formattedText.Width, 0d);
                }
                else if (callout.ElbowPosition == CalloutElbowPosition.Right)
                {
                    elbowStartPoint = leaderEndPoint + new Vector(borderPadding , 0d);
                }
                else
                {
                    throw new Exception();
                }
            }
            else if (callout.ElbowStyle == CalloutElbowStyle.ElbowBeforeTag)
            {
                // ElbowBeforeTag runs a segment of ElbowLength away from the leader end and places
                // the text borderPadding beyond it; on the Left the start also moves back by the
                // text width so the text ends next to the elbow.
                if (callout.ElbowPosition == CalloutElbowPosition.Left)
                {
                    elbowEndPoint = leaderEndPoint - new Vector(callout.ElbowLength, 0d);
                    elbowStartPoint = elbowEndPoint - new Vector(borderPadding + formattedText.Width, 0d);
                }
                else if (callout.ElbowPosition == CalloutElbowPosition.Right)
                {
                    elbowEndPoint = leaderEndPoint + new Vector(callout.ElbowLength, 0d);
                    elbowStartPoint = elbowEndPoint + new Vector(borderPadding, 0d);
                }
                else
                {
                    throw new Exception();
                }
            }
            else if (callout.ElbowStyle == CalloutElbowStyle.ElbowUnderTag)
            {
                // ElbowUnderTag centres the text over the elbow segment. With ElbowLength 40 and
                // text width 20 on the Left, elbowEnd is leaderEnd − 40 and elbowStart is elbowEnd
                // + 10, so the text covers 10 to 30 of the 40-long segment.
                if (callout.ElbowPosition == CalloutElbowPosition.Left)
                {
                    elbowEndPoint = leaderEndPoint - new Vector(callout.ElbowLength, 0d);
                    elbowStartPoint = elbowEndPoint + new Vector((callout.ElbowLength - formattedText.Width) / 2, 0d);
                }
                else if (callout.ElbowPosition == CalloutElbowPosition.Right)
                {
                    elbowEndPoint = leaderEndPoint + new Vector(callout.ElbowLength, 0d);
                    // Right-side counterpart: with the same 40 and 20, elbowEnd is leaderEnd + 40
                    // and elbowStart is elbowEnd − 30, that is leaderEnd + 10, again centred.
                    elbowStartPoint = elbowEndPoint - new Vector(callout.ElbowLength - (callout.ElbowLength - formattedText.Width) / 2d, 0d);
                }
                else
                {
                    throw new Exception();
                }
            }
            else
            {
                throw new Exception();
            }

            //main line            
            if(callout.ElbowStyle != CalloutElbowStyle.NoElbow)
            {
                // The horizontal segment is drawn only when an elbow exists; with NoElbow the
                // leader itself ends at the tag.
                pageWrapper.DrawLine(leaderEndPoint, elbowEndPoint, callout.LineStyle);
            }

            //tag
            Point tagStartPoint;
            if (callout.ElbowStyle == CalloutElbowStyle.ElbowBeforeTag || callout.ElbowStyle == CalloutElbowStyle.NoElbow)
            {
                // Beside-the-line styles shift the text by half its height along Y, while
                // ElbowUnderTag shifts it by the full height plus paddingBelowText so it clears
                // the elbow line it sits on.
                tagStartPoint = elbowStartPoint + new Vector(0, formattedText.Height / 2d);
            }
            else if (callout.ElbowStyle == CalloutElbowStyle.ElbowUnderTag)
            {
                tagStartPoint = elbowStartPoint + new Vector(0d, paddingBelowText + formattedText.Height);
            }
            else
            {
                throw new Exception();
            }
            
            // Reference borders are drawn only for the beside-the-line styles; with ElbowUnderTag
            // the border style is ignored.
            if (borderStyle != ReferenceBorderStyle.None && callout.ElbowStyle != CalloutElbowStyle.ElbowUnderTag) //reference
            {
                // The border is a square whose side is the larger of the padded text width and
                // height, so padded 30 by 40 gives a side of 40.
                Size borderSize = new Size(formattedText.Width + textPadding * 2, formattedText.Height + textPadding * 2);
                double borderDimensions = Math.Max(borderSize.Width, borderSize.Height);

                //correction for triangle border type
                double xAdjustmentForBorder = 0;
                switch (borderStyle)
                {
                    case ReferenceBorderStyle.Triangle:
                        // Only triangles need an X correction; every other style keeps zero.
                        xAdjustmentForBorder = this.GetTriangleBorderXPositionAdjustment(callout, borderDimensions);
                        break;
                    default:
                        break;
                }

                //correction for tag alignment
                if (borderSize.Height > borderSize.Width)
                {
                    // When the padded text is taller than wide, the square is wider than the text,
                    // so the text moves outward by half the difference to stay centred: padded 30
                    // by 40 moves it by 5, negative on the Left.
                    Vector alignmentCorrection = new Vector((borderSize.Height - borderSize.Width) / 2, 0)
                        * (callout.ElbowPosition == CalloutElbowPosition.Left ? -1 : 1);
                    tagStartPoint += alignmentCorrection;
                }

                // The triangle correction moves text and border together, toward positive X on the
                // Left and negative X on the Right.
                switch (callout.ElbowPosition)
                {
                    case CalloutElbowPosition.Left:
                        tagStartPoint += new Vector(xAdjustmentForBorder, 0);
                        break;
                    case CalloutElbowPosition.Right:
                        tagStartPoint += new Vector(-xAdjustmentForBorder, 0);
                        break;
                    default:
                        break;
                }

                //ref borders are centered at the text start line. 
                Point borderPosition = elbowEndPoint + new Vector(0, borderDimensions / 2);


                //elb ref to the left
                borderPosition -= (callout.ElbowPosition == CalloutElbowPosition.Left) ? new Vector(borderDimensions, 0) : new Vector(0, 0);
                switch (callout.ElbowPosition)
                {
                    case CalloutElbowPosition.Left:
                        borderPosition += new Vector(xAdjustmentForBorder, 0);
                        break;
                    case CalloutElbowPosition.Right:
                        borderPosition += new Vector(-xAdjustmentForBorder, 0);
                        break;
                    default:
                        break;
                }
                // The border is drawn before the text with a transparent fill, and
                // borderDimensions is passed as the square's side.
                borderDrawingService.DrawBorder(pageWrapper, borderStyle, borderPosition, borderDimensions, callout.LineStyle, new FillStyle() { Color = Colors.Transparent });

                if (borderStyle == ReferenceBorderStyle.Triangle)
                {
                    // Triangle borders also move the text by a sixth of the side along Y, for
                    // example 6 for a side of 36.
                    tagStartPoint -= new Vector(0, borderDimensions / 6); //text cover.
                }
            }


            //text
            pageWrapper.DrawText(text, tagStartPoint, callout.FontStyle, callout.LineStyle.Color, HorizontalAlignment.Left, VerticalAlignment.Top);

            double bottomLineCapSize = MeasurementUnitsHelper.MmsToPoints(1.5);
            double ctcCapSize = MeasurementUnitsHelper.MmsToPoints(3d);

            //Arrows if present
            arrowDrawingService.DrawArrowLine(pageWrapper, callout.ArrowStyle, leaderEndPoint, targetPoint, callout.LineStyle);
            // The arrow line runs from the leader end to the target; the head is drawn only for a
            // HeadStyle other than None, directly on RealContext in canvas coordinates.
            if (callout.ArrowStyle.HeadStyle != SystemDesign.Interfaces.Data.Document.Page.Items.ArrowHeadStyle.None)
            {
                this.arrowDrawingService.DrawArrowHead(pageWrapper.RealContext, callout.ArrowStyle, this.PageRenderer.PointOnPageToCanvas(leaderEndPoint), this.PageRenderer.PointOnPageToCanvas(targetPoint), callout.LineStyle);
            }

            if (pageWrapper.IsScreen) //expand the end of the leader click-wise
            {
                const double hitTestBias = 15;
                LineStyle hitTestLineStyle = new LineStyle { Color = Colors.Transparent, Thickness = hitTestBias };
                pageWrapper.RealContext.DrawLine(PageRenderer.PointOnPageToCanvas(targetPoint), PageRenderer.PointOnPageToCanvas(targetPoint + Callout.Leader), hitTestLineStyle);
            }
        }
        #endregion Render

        /// <summary>
        /// Returns the X part of the unit vector (0.5, 1) scaled by half the side, plus half the
        /// line thickness; the normal adds nothing in X. A side of 20 and thickness 1 give 0.447 ×
        /// 10 + 0.5 ≈ 4.97.
        /// </summary>
        private double GetTriangleBorderXPositionAdjustment(CalloutDocumentItem callout, double borderSize)
        {
            Vector direction = new Vector(0.5, 1);
            direction.Normalize();

            Vector normal = new Vector(0, -1);
            return (normal + direction * (borderSize/2)).X + callout.LineStyle.Thickness / 2;
        }

        #region Events

        /// <summary>
        /// Updates the control's location based on the item bounds
        /// </summary>
        private void UpdateControlLocation()
        {
            // ControlLocation becomes the top-left of the rectangle spanned by target and leader
            // end, whichever of the two points supplies each coordinate.
            Rect bounds = CalculateBoundsImpl();
            this.ControlLocation = bounds.TopLeft;
        }

        /// <summary>
        /// Processes CalloutDocumentItem property changes
        /// </summary>
        void Callout_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these properties change what is drawn or where, and any other property change
            // is ignored; the names are compared as literal strings, so a renamed property would
            // stop triggering a refresh.
            if (e.PropertyName == "TargetAnchor" || e.PropertyName == "ElbowStyle" || e.PropertyName == "ElbowPosition"
                || e.PropertyName == "ElbowLength" || e.PropertyName == "FontStyle" || e.PropertyName == "Sources"
                || e.PropertyName == "Leader" || e.PropertyName == "ArrowStyle" || e.PropertyName == "LineStyle")
            {
                OnGeometryChanged(true);
            }
        }

        /// <summary>
        /// Called when the target snapping item geometry changes
        /// </summary>
        public override void OnSnappingTargetGeometryChanged()
        {
            // A moved or resized snap target moves the anchor, so the whole geometry is
            // recomputed.
            OnGeometryChanged(true);
        }

        #endregion Events

        #region Control Points

        /// <summary>
        /// <see cref="IDrawingItemRenderer.ControlPoints"/>
        /// </summary>
        public override ControlPointData[] ControlPoints
        {
            get
            {
                // The only control point, index 0, sits at the leader end; the target point is
                // fixed by the anchor and cannot be dragged through this renderer.
                Point targetPoint = (Point)this.calloutSnappingService.GetAnchorLocationOnPage(this.PageRenderer, this.Callout.TargetAnchor)[0];
                return new ControlPointData[]
                {
                    new ControlPointData
                    {
                        Index = 0, 
                        Location = targetPoint + this.Callout.Leader
                    }
                };
            }
        }

        /// <summary>
        /// <see cref="IDrawingItemRenderer.ApplyControlPointLocations"/>
        /// </summary>
        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            // Inverse of ControlPoints: index 0 stores the dragged location minus the current
            // anchor location as the new Leader, and other indices are ignored. Dragging to (120,
            // 80) with the anchor at (100, 50) sets Leader to (20, 30).
            foreach (ControlPointData cpData in points)
            {
                switch (cpData.Index)
                {
                    case 0:
                        //arrow end                        
                        Vector anchor = this.calloutSnappingService.GetAnchorLocationOnPage(this.PageRenderer, this.Callout.TargetAnchor)[0];
                        this.Callout.Leader = ((Vector)(cpData.Location)) - anchor;
                        break;

                }
            }
        }
        #endregion Control Points

        #region Methods

        /// <summary>
        /// Implementation of simple bounds calculation
        /// </summary>
        private Rect CalculateBoundsImpl()
        {
            Point targetPoint = (Point)this.calloutSnappingService.GetAnchorLocationOnPage(PageRenderer, Callout.TargetAnchor)[0];
            // The bounds cover only the target point and leader end; Rect normalizes the two
            // corners, so a negative Leader still gives a positive size, and the tag and border
            // can extend outside.
            return new Rect(targetPoint, targetPoint + Callout.Leader);
        }

        #endregion

        #region SelectableGraphicsContainer

        /// <summary>
        /// <see cref="IDrawingItemRenderer.GetBounds"/>
        /// </summary>
        public override Rect GetBounds()
        {
            return CalculateBoundsImpl();
        }

        /// <summary>
        /// <see cref="ICalloutDrawingItemRenderer.IsSnappedToItem"/>
        /// </summary>
        public override bool IsSnappedToItem(int itemId)
        {
            CalloutAnchor anchor = Callout.TargetAnchor;
            // True only for a Snap anchor whose target item id matches; other anchors never report
            // a snap.
            return (anchor.AnchorType == CalloutAnchorType.Snap &&
                    anchor.SnapTargetItemId == itemId);
        }

        /// <summary>
        /// <see cref="ICalloutDrawingItemRenderer.HasBrokenSnaps"/>
        /// </summary>
        public override bool HasBrokenSnaps()
        {
            // A snap counts as broken when TryBindAnchorToSnap returns null; non-snap anchors
            // never have broken snaps.
            if (Callout.TargetAnchor.AnchorType == CalloutAnchorType.Snap &&
                this.calloutSnappingService.TryBindAnchorToSnap(PageRenderer, Callout.TargetAnchor) == null)
                return true;

            return false;
        }

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                Point targetPoint = (Point)calloutSnappingService.GetAnchorLocationOnPage(PageRenderer, Callout.TargetAnchor)[0];

                // Highlights the leader as one segment from the target to the leader end.
                return new SelectionIndicatorPrimitive[]
                {
                    new SelectionIndicatorPrimitive { Points = new Point[] { targetPoint, targetPoint + Callout.Leader } },
                };
            }
        }

        #endregion SelectableGraphicsContainer
    }
}
