/*
 * Draws a module entry as a male or female glyph docked on one side of its module, with an
 * optional open-end marker beside it. The glyph is laid out horizontally at the entry's location.
 * Transforms pushed for the dock side (plus a grid-size shift for inline connections) rotate it
 * into place, and they are all popped at the end. The same open-end rule widens the selection
 * outline on the dock axis. The entry has one control point at its dock point and one snap point
 * at its pin. Property changes either redraw or recompute the control data.
 */
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Glyphs;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Part;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    internal sealed class ModuleEntryDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Holds the single control point at the entry's dock point. It is rebuilt by
        /// UpdateControlPoints.
        /// </summary>
        private ControlPointData[] controlPoints;

        public ModuleEntryDrawingItemRenderer(ModuleEntryDocumentItem sheetSymbol, IDrawingPageRenderer pageRenderer)
            : base(sheetSymbol, pageRenderer)
        {
            // Requires a non-null entry.
            Contract.Requires<NullReferenceException>(sheetSymbol != null);

            SheetSymbol = sheetSymbol;

            FillObservableProperties(SheetSymbol);
            OnGeometryChanged(true);

            SheetSymbol.PropertyChanged += OnPropertyChanged;
            SheetSymbol.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        /// <summary>
        /// If the cache is null or empty, it is rebuilt on read. That rebuild also raises the
        /// control-points-changed notification.
        /// </summary>
        public override ControlPointData[] ControlPoints => CollectionHelper.IsNullOrEmpty(controlPoints)
            ? UpdateControlPoints()
            : controlPoints;
        public override DrawingDocumentItem DrawingItem => SheetSymbol;

        /// <summary>
        /// Starts from the entry's bounds. When an open end can be shown, the outline grows by the
        /// open end's margin plus its size along the dock axis.
        /// </summary>
        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                Rect geometryRect = SheetSymbol.GetBounds();

                Point[] points;
                if (CanRenderOpenEnd())
                {
                    double width;
                    double height;
                    var openEndDefaults = RenderingDefaults.ModuleEntry.OpenEnd;

                    // For Top or Bottom docking the height grows; for Left or Right the width
                    // grows. For a 20x10 entry with margin 2 and a 6x6 open end docked Top, the
                    // height becomes 10+2+6 = 18.
                    if (SheetSymbol.DockedToModuleSide == Dock.Bottom 
                        || SheetSymbol.DockedToModuleSide == Dock.Top)
                    {
                        width = SheetSymbol.Size.Width;
                        height = SheetSymbol.Size.Height + openEndDefaults.Marging + openEndDefaults.Size.Height;
                    }
                    else
                    {
                        width = SheetSymbol.Size.Width + openEndDefaults.Marging + openEndDefaults.Size.Width;
                        height = SheetSymbol.Size.Height;
                    }

                    Point topLeft = geometryRect.TopLeft;
                    // For Top and Left the open end lies before the origin, so the corner moves up
                    // or left by the added amount (8 in the example). For Bottom and Right the
                    // rect simply extends down or right.
                    if (SheetSymbol.DockedToModuleSide == Dock.Top)
                    {
                        topLeft.Offset(0, -openEndDefaults.Marging - openEndDefaults.Size.Height);
                    }
                    if (SheetSymbol.DockedToModuleSide == Dock.Left)
                    {
                        topLeft.Offset(-openEndDefaults.Marging - openEndDefaults.Size.Width, 0);
                    }
                    geometryRect = new Rect(topLeft, new Size(width, height));
                }

                points = new Point[]
                {
                            geometryRect.TopLeft,
                            geometryRect.TopRight,
                            geometryRect.BottomRight,
                            geometryRect.BottomLeft,
                            geometryRect.TopLeft
                };

                return new SelectionIndicatorPrimitive[]
                {
                    new SelectionIndicatorPrimitive()
                    {
                        Points = points
                    }
                };
            }
        }

        public ModuleEntryDocumentItem SheetSymbol { get;}

        /// <summary>
        /// The passed locations are not written to the entry. The call only invalidates its
        /// children.
        /// </summary>
        public override void ApplyControlPointLocations(ControlPointData[] locations)
        {
            SheetSymbol.InvalidateChildren();
        }
        
        public override Rect GetBounds()
        {
            return SheetSymbol.GetBounds();
        }

        /// <summary>
        /// True only when the entry has a parent whose id matches. With no parent, the
        /// null-conditional yields null, which never equals an int.
        /// </summary>
        public override bool IsDependentFromItem(int itemId)
        {
            return SheetSymbol.Parent?.Id == itemId;
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            UpdateControlPoints();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        /// <summary>
        /// Base disposal runs first. Both handlers are detached only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                SheetSymbol.PropertyChanged -= OnPropertyChanged;
                SheetSymbol.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }
        }

        /// <summary>
        /// Offers a single point target at the entry's pin point, under the id "Center".
        /// </summary>
        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            DrawingSnapPrimitive centerPoint = new DrawingSnapPrimitive()
            {
                Id = "Center",
                SnapType = DrawingSnapType.Point,
                Points = new Point[] { SheetSymbol.EntryPinPoint },
            };
            
            return new DrawingItemSnapTargets(new DrawingSnapPrimitive[]
            {
                centerPoint
            });
        }

        /// <summary>
        /// System entries and entries with errors never show an open end. A given context that is
        /// not a screen also suppresses it. Without a context (as from SelectionIndicators) that
        /// check is skipped. Otherwise the open end shows only while the entry is not closed.
        /// </summary>
        private bool CanRenderOpenEnd(DrawingContextWrapper context = null)
        {
            if (SheetSymbol.IsSystem || SheetSymbol.HasErrors)
            {
                return false;
            }

            if (context != null && context.IsScreen == false)
            {
                return false;
            }

            return !SheetSymbol.IsEntryClose;
        }

        /// <summary>
        /// The glyph is laid out for Right docking, so Right gets no transforms. The other sides
        /// rotate about the rect centre by the negated view rotation for 90, 180 or 270 degrees.
        /// </summary>
        private Transform[] GetGeometryTransforms(Rect geometryRect)
        {
            List<Transform> transforms = new List<Transform>();
            Point geometryRectCenter = geometryRect.Location + 0.5 * (Vector)geometryRect.Size;
            // Half the difference between width and height; a 30x10 rect gives 10. Bottom adds a
            // translate of (+10,-10) and Top one of (-10,+10) to go with their quarter-turn
            // rotations.
            double geometryOffset = (geometryRect.Width - geometryRect.Height) / 2;

            switch (SheetSymbol.DockedToModuleSide)
            {
                case Dock.Bottom:
                    transforms.Add(new RotateTransform(
                        -RotationHelper.GetViewRotationValue(OrthogonalRotation.Ccw90),
                        geometryRectCenter.X, 
                        geometryRectCenter.Y));

                    transforms.Add(new TranslateTransform(geometryOffset, -geometryOffset));
                    break;

                case Dock.Left:
                    transforms.Add(new RotateTransform(
                        -RotationHelper.GetViewRotationValue(OrthogonalRotation.Ccw180), 
                        geometryRectCenter.X, 
                        geometryRectCenter.Y));
                    break;

                case Dock.Top:
                    transforms.Add(new RotateTransform(
                        -RotationHelper.GetViewRotationValue(OrthogonalRotation.Ccw270), 
                        geometryRectCenter.X, 
                        geometryRectCenter.Y));

                    transforms.Add(new TranslateTransform(-geometryOffset, geometryOffset));
                    break;
            }

            return transforms.ToArray();
        }

        /// <summary>
        /// Recomputes geometry only when the line style settings change and the entry's style
        /// refers to a dash or thickness preset.
        /// </summary>
        private void OnDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
            {
                if (SheetSymbol.LineStyle.DashPatternPresetId != null || SheetSymbol.LineStyle.ThicknessPresetId != null)
                {
                    OnGeometryChanged(true);
                }
            }
        }

        /// <summary>
        /// Watched properties only redraw. Every other name, including null and Children,
        /// recomputes the control point and location.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ObservableProperties?.Contains(e.PropertyName) == true)
            {
                InvalidateVisual();
            }
            else
            {
                OnGeometryChanged(true);
            }
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            // Uses the entry's location with the fixed horizontal glyph size, not the entry's
            // Size. Rotation for the dock side is applied by transforms.
            Rect geometryRect = new Rect(SheetSymbol.Location, RenderingDefaults.ModuleEntry.HorizontalSize);

            geometryRect = PageRenderer.RectOnPageToCanvas(geometryRect);

            // The open end sits to the right of the glyph, one margin away and centred vertically.
            // For a canvas rect (0,0,20,10), margin 2 and a 6x6 open end, its corner is (22,2).
            Point openEndRectTopLeft = new Point(
                geometryRect.TopLeft.X + geometryRect.Width + RenderingDefaults.ModuleEntry.OpenEnd.Marging,
                geometryRect.TopLeft.Y + ((geometryRect.Height - RenderingDefaults.ModuleEntry.OpenEnd.Size.Height) / 2));

            // Inline connections are shifted by one grid size: left for Left/Right docking, down
            // for Top/Bottom. This transform is pushed before the dock rotations and popped last.
            if (SheetSymbol.IsInlineConnection)
            {
                TranslateTransform translate = new TranslateTransform(
                    SheetSymbol.DockedToModuleSide == Dock.Left || SheetSymbol.DockedToModuleSide == Dock.Right
                        ? -SheetSymbol.Document.DocumentOptions.GridSize
                        : 0d,
                    SheetSymbol.DockedToModuleSide == Dock.Top || SheetSymbol.DockedToModuleSide == Dock.Bottom
                        ? SheetSymbol.Document.DocumentOptions.GridSize
                        : 0d);
                context.PushTransform(translate);
            }

            // Each transform pushed here is matched by one PopTransform after drawing. The counts
            // must stay equal, or later drawing on the context inherits the rotation.
            Transform[] transforms = GetGeometryTransforms(geometryRect);
            foreach (Transform transform in transforms)
            {
                context.PushTransform(transform);
            }

            Glyph<ModuleEntryGlyph> glyph = ModuleEntry.GetGlyph(SheetSymbol.EntryType == Rt_SystemDesign.EntryType.Female
                ? ModuleEntryGlyph.Female
                : ModuleEntryGlyph.Male);

            // Entries with errors take the inactive styles. The styles are cloned before the
            // selection colour below is set on them.
            Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyle lineStyle = (SheetSymbol.HasErrors
                ? RenderingDefaults.ModuleEntry.InactiveStyle
                : SheetSymbol.LineStyle).Clone();

            FillStyle fillStyle = (SheetSymbol.HasErrors
                ? RenderingDefaults.ModuleEntry.InactiveFillStyle
                : SheetSymbol.FillStyle).Clone();
            
            // The selection colour is used for both stroke and fill, but not for entries with
            // errors.
            if (SheetSymbol.IsSelected && SheetSymbol.HasErrors == false)
            {
                lineStyle.Color = RenderingDefaults.DefaultObjectSelectedFillColor;
                fillStyle.Color = RenderingDefaults.DefaultObjectSelectedFillColor;
            }

            context.DrawGlyph(geometryRect, glyph, lineStyle, fillStyle);

            if (CanRenderOpenEnd(context))
            {
                Glyph<ModuleEntryGlyph> openEnd = ModuleEntry.GetGlyph(ModuleEntryGlyph.OpenEnd);
                // The accepting glyph is larger and is moved back by half the width difference on
                // both axes so it stays centred. With an accepting width of 10 and a normal width
                // of 6, it moves by 2.
                if (SheetSymbol.IsVisualAccepted && SheetSymbol.IsVisualEntered)
                {
                    Size acceptingSize = RenderingDefaults.ModuleEntry.OpenEnd.AcceptingSize;
                    Size openEndSize = RenderingDefaults.ModuleEntry.OpenEnd.Size;
                    double sizeOffset = (acceptingSize.Width - openEndSize.Width) / 2d;

                    openEndRectTopLeft.Offset(-sizeOffset, -sizeOffset);
                    context.DrawGlyph(
                        new Rect(openEndRectTopLeft, RenderingDefaults.ModuleEntry.OpenEnd.AcceptingSize),
                        openEnd,
                        RenderingDefaults.ModuleEntry.OpenEnd.AcceptingLineStyle,
                        RenderingDefaults.ModuleEntry.OpenEnd.AcceptingFillStyle);
                }
                else if (SheetSymbol.IsInlineConnection)
                {
                    // For an inline connection, a female glyph is drawn one glyph width to the
                    // left and turned half a turn about the glyph's centre, in the entry's own
                    // styles. Its transform is popped straight away.
                    Glyph<ModuleEntryGlyph> female = ModuleEntry.GetGlyph(ModuleEntryGlyph.Female);
                    Point locationCenter = geometryRect.Location + 0.5 * (Vector)geometryRect.Size;
                    RotateTransform rotateFemale = new RotateTransform(
                        -RotationHelper.GetViewRotationValue(OrthogonalRotation.Ccw180),
                        locationCenter.X,
                        locationCenter.Y);
                    context.PushTransform(rotateFemale);
                    var geometryFemale = geometryRect;
                    geometryFemale.Offset(-geometryRect.Width, 0);
                    context.DrawGlyph(geometryFemale, female, lineStyle, fillStyle);
                    context.PopTransform();
                }
                else
                {
                    context.DrawGlyph(
                        new Rect(openEndRectTopLeft, RenderingDefaults.ModuleEntry.OpenEnd.Size),
                        openEnd,
                        RenderingDefaults.ModuleEntry.OpenEnd.LineStyle,
                        RenderingDefaults.ModuleEntry.OpenEnd.FillStyle);
                }

                // Only on screen: a transparent-filled rounded shape with no outline, its radii
                // half the open end's size, at the open end's corner (already shifted in the
                // accepting case).
                if (context.IsScreen)
                {
                    Size cornerRadius = new Size(RenderingDefaults.ModuleEntry.OpenEnd.Size.Width / 2, RenderingDefaults.ModuleEntry.OpenEnd.Size.Height / 2);
                    context.DrawRoundedRectangle(
                        new Rect(openEndRectTopLeft, RenderingDefaults.ModuleEntry.OpenEnd.Size),
                        cornerRadius,
                        null,
                        new FillStyle() { Color = Colors.Transparent });
                }
            }

            // The selection span rectangle is drawn while the transforms are still pushed, so it
            // follows the glyph's rotation.
            context.DrawRectangle(
                geometryRect,
                RenderingDefaults.SelectionSpanLineStyle,
                RenderingDefaults.SelectionSpanFillStyle);

            for (int i = 0; i < transforms.Length; i++)
            {
                context.PopTransform();
            }

            if (SheetSymbol.IsInlineConnection)
            {
                context.PopTransform();
            }
        }

        private void UpdateControlLocation()
        {
            ControlLocation = SheetSymbol.Location;
        }

        /// <summary>
        /// The entry has one control point, index 0, at the point where it docks to its parent. The
        /// changed notification is raised on every rebuild.
        /// </summary>
        private ControlPointData[] UpdateControlPoints()
        {
            var entryPointControl = new ControlPointData
            {
                Index = 0,
                Location = SheetSymbol.DockParentPoint
            };

            controlPoints = new ControlPointData[] { entryPointControl };
            OnControlPointsChanged();
            return controlPoints;
        }
    }
}
