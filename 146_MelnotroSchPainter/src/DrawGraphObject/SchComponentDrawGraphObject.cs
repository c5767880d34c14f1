/*
 * Draws a schematic component by collecting its child objects into a sorted list and drawing each
 * into a geometry group of its own, then layers overlays on top: variant markings (hatching, a
 * cross, a gray box, note text), selection handles, error marks and a subcircuit bulb with a hint
 * label. Draw picks between a plain group and a per-variant nested group, and both paths end in
 * InternalDraw followed by DrawJunctions. InternalDraw sets color and emphasis flags on the shared
 * context settings before the children are drawn and clears them afterwards, so the overlays are
 * not tinted by that override. Every handle, overlay and hit area is placed from
 * GetNonAccessibleChildrenBounds, so overriding it moves all of them together.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using SCHInterfaces;

using RT_Workspace;
using Rt_Util;
using rt_basic;
using Rt_Schematic;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Properties;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class SchComponentDrawGraphObject : ParametrizedGroupDrawGraphObject
    {
        public SchComponentDrawGraphObject()
        {

        }

        /// <summary>
        /// Labels are treated two ways when an alternate symbol is shown: they are left out of the
        /// variant symbol's list, and they are the only kind of object taken from the original
        /// component, so labels always come from the original.
        /// </summary>
        private readonly TObjectId[] objectsToKeepOriginal = { TObjectId.eLabel };

        #region Optimized bulb drawing
        /// <summary>
        /// Pixel edge of the square bitmap rendered from the metafile; it does not set the size the
        /// bulb is drawn at, which is passed to DrawBulbImage.
        /// </summary>
        private const int BulbSize = 500;
        /// <summary>
        /// The bitmap and metafile are created lazily on first use and then reused for every later
        /// draw by this instance.
        /// </summary>
        private Bitmap blueBulbBmp;
        private Metafile blueBulbMeta;

        private void InitBlueBulbMeta()
        {
            using (var stream = new System.IO.MemoryStream(Melnotro.Sch.Painter.Properties.Resources.BlueBulbImage))
            {
                blueBulbMeta = new Metafile(stream);
            }
        }
        private void InitBlueBulbBmp()
        {
            // Renders the metafile into a BulbSize by BulbSize bitmap, then makes every pixel with
            // the top-left pixel's color transparent, treating that corner as background.
            blueBulbBmp = new Bitmap(GetBlueBulbMeta(), new Size(BulbSize, BulbSize));
            blueBulbBmp.MakeTransparent(blueBulbBmp.GetPixel(0, 0));
        }
        private Bitmap GetBlueBulbBmp()
        {
            if (blueBulbBmp == null)
            {
                InitBlueBulbBmp();
            }
            return blueBulbBmp;
        }
        private Metafile GetBlueBulbMeta()
        {
            if (blueBulbMeta == null)
            {
                InitBlueBulbMeta();
            }
            return blueBulbMeta;
        }
        #endregion

        /// <summary>
        /// Spacing between hatch lines along each edge, in the same units as the rectangle
        /// coordinates passed to the hatch methods.
        /// </summary>
        private const int HatchStep = 500000;

        /// <summary>
        /// Draws parallel 45-degree lines in four passes: lines cutting the top-left corner, lines
        /// running top edge to bottom edge (wide rectangles), lines running left edge to right edge
        /// (tall rectangles), then a backward pass for the bottom-right corner. Worked case:
        /// Left=Top=0, Right=Bottom=1,000,000 gives one line (500000,0)-(0,500000), the middle
        /// passes do nothing, and the last pass gives (500000,1000000)-(1000000,500000). A
        /// rectangle no larger than HatchStep in both directions draws nothing, as the last pass
        /// steps back to Left and stops.
        /// </summary>
        private void DrawHatchedRect45(ISchPainterContext context, Rectangle rect, PenInfo pen)
        {
            Point iterative = new Point(rect.Left + HatchStep, rect.Top + HatchStep);

            while (iterative.X < rect.Right && iterative.Y < rect.Bottom)
            {
                DrawLine(context, pen, iterative.X, rect.Top, rect.Left, iterative.Y);
                iterative.X += HatchStep;
                iterative.Y += HatchStep;
            }
            // Once the walk reaches the bottom edge, the line's end on that edge lags its start on
            // the top edge by exactly the height, which keeps the 45-degree slope.
            int diffx_top = iterative.Y - rect.Bottom;
            while (iterative.X < rect.Right)
            {
                DrawLine(context, pen, iterative.X, rect.Top, rect.Left + diffx_top, rect.Bottom);
                iterative.X += HatchStep;
                diffx_top += HatchStep;
            }
            int diffy_rgh = iterative.X - rect.Right;
            while (iterative.Y < rect.Bottom)
            {
                DrawLine(context, pen, rect.Left, iterative.Y, rect.Right, rect.Top + diffy_rgh);
                diffy_rgh += HatchStep;
                iterative.Y += HatchStep;
            }
            // Offsets by which the walk overshot the right and bottom edges; they shift the
            // backward pass so its lines keep the same spacing as the forward ones.
            int difx_rgh = iterative.X - rect.Right;
            int dify_top = iterative.Y - rect.Bottom;
            iterative.X -= HatchStep;
            iterative.Y -= HatchStep;
            while (iterative.X > rect.Left && iterative.Y > rect.Top)
            {
                DrawLine(context, pen, iterative.X - difx_rgh, rect.Bottom, rect.Right, iterative.Y - dify_top);
                iterative.X -= HatchStep;
                iterative.Y -= HatchStep;
            }
        }

        /// <summary>
        /// Mirror of DrawHatchedRect45: the walk starts at the bottom-left corner and moves up,
        /// giving 135-degree lines, with the same four passes and the same empty result for
        /// rectangles no larger than HatchStep.
        /// </summary>
        private void DrawHatchedRect135(ISchPainterContext context, Rectangle rect, PenInfo pen)
        {
            Point iterative = new Point(rect.Left + HatchStep, rect.Bottom - HatchStep);

            while (iterative.X < rect.Right && iterative.Y > rect.Top)
            {
                DrawLine(context, pen, iterative.X, rect.Bottom, rect.Left, iterative.Y);
                iterative.X += HatchStep;
                iterative.Y -= HatchStep;
            }
            int diffx_top = rect.Top - iterative.Y;
            while (iterative.X < rect.Right)
            {
                DrawLine(context, pen, rect.Left + diffx_top, rect.Top, iterative.X, rect.Bottom);
                iterative.X += HatchStep;
                diffx_top += HatchStep;
            }
            int diffy_rgh = iterative.X - rect.Right;
            while (iterative.Y > rect.Top)
            {
                DrawLine(context, pen, rect.Right, rect.Bottom - diffy_rgh, rect.Left, iterative.Y);
                diffy_rgh += HatchStep;
                iterative.Y -= HatchStep;
            }
            int difx_rgh = iterative.X - rect.Right;
            int dify_top = iterative.Y - rect.Top;
            iterative.X -= HatchStep;
            iterative.Y += HatchStep;
            while (iterative.X > rect.Left && iterative.Y < rect.Bottom)
            {
                DrawLine(context, pen, iterative.X - difx_rgh, rect.Top, rect.Right, iterative.Y - dify_top);
                iterative.X -= HatchStep;
                iterative.Y += HatchStep;
            }
        }

        /// <summary>
        /// Adds the four corner handles on top of the base handles; these are the same four corners
        /// that HitTest treats as resize handles.
        /// </summary>
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DrawGraphicalHandles(graphicalObject, context);
            Handles handles = PrepareGraphicalHandlesLocation(graphicalObject);
            var brushInfo = GetGraphicalHandleBrush(context, graphicalObject);
            var penInfo = GetGraphicalHandlePen(context);
            DrawGraphicalHandle(context, handles.LocationRightTop, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationLeftBottom, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationLeftTop, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationRightBottom, brushInfo, penInfo);
        }

        /// <summary>
        /// Midpoints use integer division, so for Top=0 and Bottom=5 the side handles sit at Y=2.
        /// </summary>
        private Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject)
        {
            var bounds = GetNonAccessibleChildrenBounds(graphicalObject);
            return new Handles
            {
                LocationRightTop = new Point(bounds.Right, bounds.Top),
                LocationLeftBottom = new Point(bounds.Left, bounds.Bottom),
                LocationLeftTop = new Point(bounds.Left, bounds.Top),
                LocationRightBottom = new Point(bounds.Right, bounds.Bottom),
                LocationLeftMidY = new Point(bounds.Left, (bounds.Bottom + bounds.Top) / 2),
                LocationRightMidY = new Point(bounds.Right, (bounds.Bottom + bounds.Top) / 2),
                LocationMidXTop = new Point((bounds.Left + bounds.Right) / 2, bounds.Top),
                LocationMidXBottom = new Point((bounds.Left + bounds.Right) / 2, bounds.Bottom)
            };
        }

        /// <summary>
        /// Returns Move for anything that is not a component, and for a hit on one of the
        /// component's controls, before any handle is checked.
        /// </summary>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            if (!(graphObject.DrawObj is ISchComponent comp))
            {
                return THitTestResult.eHitTest_Move;
            }

            TLocation hitLocation = new TLocation { X = x, Y = y };

            if (comp.IsControlHit(hitLocation, default))
            {
                return THitTestResult.eHitTest_Move;
            }

            // handle selection

            if (comp.GetState_Selection())
            {
                // Only a selected component has corner handles, and a hit on any corner yields the
                // same Resize_Any result; the midpoint handles are not hit-tested here.
                Handles handles = PrepareGraphicalHandlesLocation(graphObject);

                if (context.Settings.IsPointOnHandle(handles.LocationRightTop, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Any;
                }
                if (context.Settings.IsPointOnHandle(handles.LocationLeftBottom, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Any;
                }
                if (context.Settings.IsPointOnHandle(handles.LocationLeftTop, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Any;
                }
                if (context.Settings.IsPointOnHandle(handles.LocationRightBottom, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Any;
                }
            }

            return base.HitTest(context, graphObject, hitTester, x, y);
        }

        /// <summary>
        /// Marks a component whose variant symbol is missing with dark gray hatching in one
        /// direction only, using the zero-size line width.
        /// </summary>
        private void DrawMissing(ISchPainterContext context, DrawObjectInfo drawObject, ISchComponent comp)
        {
            var rect = GetNonAccessibleChildrenBounds(drawObject);
            var color = GetDrawingColorForObject(drawObject, context, Color.DarkGray);
            var pen = GetPenInfo(context, color, SchematicConstants.LineWidth[TSize.eZeroSize], DashStyleInfo.Solid, 1f);
            DrawHatchedRect45(context, rect, pen);
        }

        /// <summary>
        /// Variant marking: two red medium-width diagonals joining opposite corners of the bounds.
        /// </summary>
        private void DrawCross(ISchPainterContext context, DrawObjectInfo drawObject, ISchComponent comp)
        {
            var bounds = GetNonAccessibleChildrenBounds(drawObject);
            var color = GetDrawingColorForObject(drawObject, context, Color.Red);
            var pen = GetPenInfo(context, color, SchematicConstants.LineWidth[TSize.eMedium], DashStyleInfo.Solid, 1f);
            DrawLine(context, pen, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            DrawLine(context, pen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Top);
        }

        /// <summary>
        /// Variant marking: an outline plus hatching in both directions, which together form a
        /// crosshatch inside the box.
        /// </summary>
        private void DrawGrayBox(ISchPainterContext context, DrawObjectInfo drawObject, ISchComponent comp)
        {
            var rect = GetNonAccessibleChildrenBounds(drawObject);
            var color = GetDrawingColorForObject(drawObject, context, Color.DarkGray);
            var pen = GetPenInfo(context, color, SchematicConstants.LineWidth[TSize.eZeroSize], DashStyleInfo.Solid, 1f);
            DrawRectangle(context, pen, rect);
            DrawHatchedRect45(context, rect, pen);
            DrawHatchedRect135(context, rect, pen);
        }

        /// <summary>
        /// Draws the variant option's note text, styled by the option's font settings, centered on
        /// the component bounds; nothing is drawn when that text is null or empty.
        /// </summary>
        private void DrawText(ISchPainterContext context, DrawObjectInfo drawObject, ISchComponent comp, IVariantOption variantOption)
        {
            var noteText = variantOption.DM_SCHText();
            if (string.IsNullOrEmpty(noteText))
            {
                return;
            }

            int fontID = context.FontManager.GetFontID(variantOption.DM_SCHTextSize(), 0, variantOption.DM_SCHTextUnderline(),
                    variantOption.DM_SCHTextItalic(), variantOption.DM_SCHTextBold(),
                    variantOption.DM_SCHTextStrikeOut(), variantOption.DM_SCHTextFontName());

            Rectangle rect = GetNonAccessibleChildrenBounds(drawObject);
            FontInfo fontInfo = GetFontInfo(context, fontID);
            Size textSize = MeasureString(context, noteText, fontInfo, false);
            Color color = GetDrawingColorForObject(drawObject, context, ColorManager.FromDelphiColor(variantOption.DM_SCHTextColor()));
            int x = (rect.Left + rect.Right) / 2;
            // Baseline is the vertical midpoint plus half the text height; for Top=0,
            // Bottom=1,000,000 and a text height of 200,000 this gives y=600,000, centering the
            // line.
            int y = (rect.Top + rect.Bottom + textSize.Height) / 2;
            DrawSingleLineText(context, x, y, noteText, fontInfo, GetBrushInfo(context, color, true),
                TextAlignment.Center, TRotationBy90.eRotate0, true);
        }

        /// <summary>
        /// Draws all eight handles, including the midpoints, with a brush for the unselected state;
        /// InternalDraw calls this when any pin of the component is selected.
        /// </summary>
        private void DrawBackGroundHandles(ISchPainterContext context, DrawObjectInfo grafObject)
        {
            var handles = PrepareGraphicalHandlesLocation(grafObject);
            var brushInfo = GetGraphicalHandleBrush(context, grafObject, SelectionState.None);
            var penInfo = GetGraphicalHandlePen(context);
            DrawGraphicalHandle(context, handles.LocationRightTop, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationLeftBottom, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationLeftTop, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationRightBottom, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationLeftMidY, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationRightMidY, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationMidXTop, brushInfo, penInfo);
            DrawGraphicalHandle(context, handles.LocationMidXBottom, brushInfo, penInfo);
        }
        
        /// <summary>
        /// The owner document override lets children of a variant component be drawn as belonging
        /// to that variant's own document; the background-only flag is always false here.
        /// </summary>
        protected virtual void DrawGraphics(ISchPainterContext context, List<DrawObjectInfo> objects, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw, ISchDocument ownerDocOverride = null)
        {
            int count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                Export_ToScreen_Show(context, objects[i], allowHandles, allowGuideLines, ignoreEnableDraw,
                    backgroundOnly: false, ownerDocOverride: ownerDocOverride); 
            }
        }

        /// <summary>
        /// Multi-variant export routes through the variant path, which may skip or nest the
        /// drawing; every other case draws into one plain group.
        /// </summary>
        public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            if (context.Settings.IsMultiVariantExport)
            {
                DrawGroupForVariant(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
                return;
            }

            DrawGroup(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        private void DrawGroup(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            var uniqueIdentifier = grafObject.GetUniqueIdentifier(context);
            // If no group comes back, nothing is drawn for this object, junctions included.
            if (!context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueIdentifier, out IGeometryGroupContext group))
            {
                return;
            }

            // The cloned context directs everything InternalDraw and DrawJunctions draw into the
            // new group and leaves the caller's group unchanged.
            var newContext = context.CloneWithNewGroup(group);
            InternalDraw(grafObject, newContext, allowHandles, allowGuideLines, ignoreEnableDraw);
            DrawJunctions(grafObject, newContext);
        }

        private void DrawGroupForVariant(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            // Objects without variants are drawn only while the project context is on the
            // no-variant pass; on any other variant pass they are skipped.
            if (!HasVariants(grafObject, context))
            {
                if (context.ProjectContext.IsNoVariant)
                {
                    DrawGroup(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
                }
                return;
            }

            //if contect is for specific variant then skipp drawing default chield
            if (context.ProjectContext.IsDefaultVariation(grafObject.DrawObj.GetState_UniqueId()))
            {
                return;
            }
            
            var uniqueIdentifier = grafObject.GetUniqueIdentifier(context);
            // Nested groups: one group per object, holding a child group per current variant, so
            // each variant's drawing is kept apart under the same object.
            var variationGroup = context.Graphics.CreateOrFindGroup(context.DrawGroup, uniqueIdentifier);
            var currentVariantGroup = context.Graphics.CreateOrFindGroup(
                variationGroup,
                GetCurrentVariantGroupId(context, grafObject.DrawObj.GetState_UniqueId()));
            // The flag is shared context state; the finally block sets it back to false even if
            // drawing throws, rather than to whatever value it held before.
            context.Settings.OverideVariant = true;
            try
            {
                var newContext = context.CloneWithNewGroup(currentVariantGroup);
                InternalDraw(grafObject, newContext, allowHandles, allowGuideLines, ignoreEnableDraw);
                DrawJunctions(grafObject, newContext);
            }
            finally
            {
                context.Settings.OverideVariant = false;
            }
        }

        /// <summary>
        /// Adds the object's draw info to the list unless its object id is in the exclude list; an
        /// empty exclude list keeps every object and null objects are ignored.
        /// </summary>
        private void BuildDrawList(ISchPainterContext context,
                                         TObjectId[] exclude, List<DrawObjectInfo> objects, IGraphicalObject obj)
        {
            if (obj == null)
            {
                return;
            }
            DrawObjectInfo info = DrawObjectInfo.GetObjectInfo(context, obj);
            if ((exclude.Length == 0) || !exclude.Contains(info.ObjectId))
            {
                objects.Add(info);
            }
        }

        /// <summary>
        /// Builds the list of child objects, applies the variant-specific substitutions, draws the
        /// children, then draws overlays, pin-selection handles, errors, virtual parameters and the
        /// subcircuit indicator, in that order; this order is what puts the overlays above the
        /// children.
        /// </summary>
        protected void InternalDraw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            if (!(grafObject.DrawObj is ISchComponent comp))
            {
                return;
            }

            var variantOption = comp.GetState_VariantOption();
            // The component's own override colors take precedence; without them, a variant option
            // forces pins, lines and areas to one color derived from the sheet or document area
            // color, and otherwise overriding is turned off.
            if (comp.GetState_OverideColors())
            {
                context.Settings.OverrideColors = true;
                context.Settings.OveridePinColor = ColorManager.FromDelphiColor(comp.GetState_PinColor());
                context.Settings.OverideLineColor = ColorManager.FromDelphiColor(comp.GetState_Color());
                context.Settings.OverideAreaColor = ColorManager.FromDelphiColor(comp.GetState_AreaColor());
            }
            else if (variantOption != null)
            {
                context.Settings.OverrideColors = true;

                if (context.DrawProperties.OwnerDocument == null)
                {
                    context.Settings.OveridePinColor = ColorManager.GetCompilationMaskedColor(ColorManager.SheetArea);
                }
                else
                {
                    context.Settings.OveridePinColor = ColorManager.GetCompilationMaskedColor(context.DrawProperties.DocumentAreaColor);
                }
                // The masked area color is passed through the per-object color logic before being
                // copied to lines and areas, so all three end up identical.
                context.Settings.OveridePinColor = GetDrawingColorForObject(grafObject, context, context.Settings.OveridePinColor);
                context.Settings.OverideLineColor = context.Settings.OveridePinColor;
                context.Settings.OverideAreaColor = context.Settings.OveridePinColor;
            }
            else
            {
                context.Settings.OverrideColors = false;
            }

            context.Settings.Emphasize = comp.IsGenericComponent();

            var list = new List<DrawObjectInfo>();
            bool hasVariant = comp.GetState_HasVariantComponent();
            var variantComp = comp.GetState_VariantComponent();

            // Multi-variant export reads this setting from the project context; all other drawing
            // reads it from the draw properties.
            bool showAlternateSymbols = context.Settings.IsMultiVariantExport
                ? context.ProjectContext.ShowAlternateSymbols
                : context.DrawProperties.ShowAlternateSymbols;

            if (hasVariant && variantComp != null && showAlternateSymbols)
            {
                var variantList = new List<DrawObjectInfo>();

                // Draws the variant component's children, labels excluded, sorted and tied to the
                // variant's owner document, in place of the component's own symbol.
                IterateContainer(variantComp as ISch_BasicContainer,
                    (ISch_BasicContainer x) => BuildDrawList(context, objectsToKeepOriginal, variantList, x as IGraphicalObject),
                    SchematicConstants.SpatialObjectsSet, TIterationDepth.eIterateAllLevels, true);

                SortDrawList(variantList);
                DrawGraphics(context, variantList, allowHandles, allowGuideLines, ignoreEnableDraw, variantComp.GetOwnerDocumentExt());

                // From the original component only labels are collected here; this list is not
                // sorted before drawing, unlike the other branch.
                IterateContainer(comp as ISch_BasicContainer,
                    (ISch_BasicContainer x) => BuildDrawList(context, new TObjectId[0], list, x as IGraphicalObject),
                    new TObjectSet(this.objectsToKeepOriginal), TIterationDepth.eIterateAllLevels, true);
            }
            else
            {
                IterateContainer(comp as ISch_BasicContainer,
                    (ISch_BasicContainer x) => BuildDrawList(context, new TObjectId[0], list, x as IGraphicalObject),
                    GetIterateFilter(comp), TIterationDepth.eIterateAllLevels, true);
                SortDrawList(list);
            }

            if (hasVariant && variantComp != null)
            {
                // Walks backwards so RemoveAt does not shift items that have yet to be checked;
                // parameters whose name is absent from the variant component are dropped.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    var drawInfo = list[i];
                    if (drawInfo.ObjectId == TObjectId.eParameter)
                    {
                        if (drawInfo.DrawObj is ISchParameter item)
                        {
                            string name = item.GetState_Name();
                            if (variantComp.GetState_ParameterByName(name) == null)
                            {
                                list.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            DrawGraphics(context, list, allowHandles, allowGuideLines, ignoreEnableDraw);

            // Cleared before the overlays so the variant markings below use their own colors
            // rather than the override.
            context.Settings.OverrideColors = false;
            context.Settings.Emphasize = false;

            // 69665 or component variants
            if ((hasVariant && variantComp == null) || variantOption != null)
            {
                // Variant markings go into a separate named child group of the current draw group,
                // apart from the component's children.
                var varGroup = context.Graphics.CreateOrFindGroup(context.DrawGroup, "VarComponentGroup");
                var varContext = context.CloneWithNewGroup(varGroup);

                // 69665
                if (hasVariant && variantComp == null)
                {
                    DrawMissing(varContext, grafObject, comp);
                }

                // component variants
                if (variantOption != null)
                {
                    if (variantOption.DM_SCHUseGraphics())
                    {
                        // Any graphics kind other than Cross is drawn as the hatched gray box.
                        if (variantOption.DM_SCHGraphics() == TVariantGraphics.eVariantGraphics_Cross)
                        {
                            DrawCross(varContext, grafObject, comp);
                        }
                        else
                        {
                            DrawGrayBox(varContext, grafObject, comp);
                        }
                    }

                    if (variantOption.DM_SCHUseText())
                    {
                        DrawText(varContext, grafObject, comp, variantOption);
                    }
                }
            }

            int pinCount = 0;
            // Counts selected pins at the filtered levels; the count only decides whether the
            // background handles are shown.
            IterateContainer(comp as ISch_BasicContainer, (ISch_BasicContainer x) =>
            {
                if ((x as ISchPin)?.GetState_Selection() ?? false)
                {
                    pinCount++;
                }
            }, new TObjectSet(new[] { TObjectId.ePin }), TIterationDepth.eIterateFilteredLevels, true);

            if (pinCount > 0)
            {
                DrawBackGroundHandles(context, grafObject);
            }

            // Error marks appear only for known error kinds, when the component asks to show them,
            // outside optimized drawing, and when error display is on.
            if (comp.GetState_ErrorKind() != TErrorKind.eWarningUnknown &&
                comp.GetState_DisplayError() &&
                !context.Settings.Optimized &&
                context.Settings.DisplayErrors)
            {
                DrawError(grafObject, context);
            }

            DrawVirtualParameters(comp as ISchVirtualParametersContainer, context);
            DrawSubcircuitIndicator(grafObject, context, comp);
        }

        /// <summary>
        /// Draws the bulb and hint for a component with matching subcircuits, centered on the
        /// bottom edge of its bounds, and records their rectangles as the control's bounding box.
        /// </summary>
        private void DrawSubcircuitIndicator(DrawObjectInfo graphObject, ISchPainterContext context, ISchComponent comp)
        {
            var control = comp.GetSubcircuitControl();

            if (control == null)
            {
                return;
            }

            // The bounding box is reset before the view and count checks, so a control whose
            // indicator is not drawn is left with no recorded area.
            control.ResetBoundingBox();
            if (!context.DrawProperties.IsInEditorView)
            {
                return;
            }

            if (!SubcircuitEnabled(comp, out var subcircuitsCount))
            {
                return;
            }

            var rect = GetNonAccessibleChildrenBounds(graphObject);
            var pos = new Point((rect.Left + rect.Right) / 2, rect.Bottom);
            // Both parts are 2,000,000 tall and start at the same point: the bulb extends left of
            // it and the hint right of it.
            DrawBulbImage(context, graphObject, control, pos, 2000000);
            DrawSubcircuitHint(context, graphObject, comp, control, pos, 2000000, subcircuitsCount);
        }

        /// <summary>
        /// Reports the matching subcircuit count; the count is 0 when subcircuits are disabled, and
        /// the result is true only for a count above zero.
        /// </summary>
        private static bool SubcircuitEnabled(ISchComponent comp, out int subcircuitsCount)
        {
            if (!comp.IsSubcircuitEnabled())
            {
                subcircuitsCount = 0;
                return false;
            }

            subcircuitsCount = comp.GetState_MatchingSubcircuitsCount();
            return subcircuitsCount > 0;
        }

        private void DrawSubcircuitHint(ISchPainterContext context, DrawObjectInfo graphObject, ISchComponent comp, ISchControl control, Point pos, int imgSize, int subcircuitsCount)
        {
            var subcircuitControl = control as ISchSubcircuitControl;

            if (subcircuitControl == null)
            {
                return;
            }

            // Placement mode selects the hint wording; both format strings receive the subcircuit
            // count.
            var hint = string.Format(subcircuitControl.GetState_PlacementMode() ?
                Strings.SubcircuitsFoundHintText : Strings.SubcircuitsFoundText,
                subcircuitsCount);

            FontInfo font = GetFontInfo(context, 0);
            Color backgroundColor = GetDrawingColorForObject(graphObject, context, Color.SteelBlue);
            Color textColor = GetDrawingColorForObject(graphObject, context, Color.White);
            const int cornerRadius = 250 * 1000;

            // The hint rectangle is added to the control's bounding box before it is filled, so it
            // joins the bulb rectangle as the control's area.
            var hintRect = GetSubcircuitHintRect(context, pos, hint, font, imgSize, out var padding);
            subcircuitControl.AddBoundingBox(hintRect);
            FillRoundedRectangle(context, GetBrushInfo(context, backgroundColor, false),
                hintRect.Left, hintRect.Bottom, hintRect.Right, hintRect.Top, cornerRadius, cornerRadius);
            // The text is inset by the padding computed with the rectangle, measured from its left
            // and bottom corner.
            DrawSingleLineText(context, hintRect.Left + padding, hintRect.Bottom + padding, hint, font, 
                GetBrushInfo(context, textColor, false), TextAlignment.Bottom, TRotationBy90.eRotate0);
        }

        /// <summary>
        /// Sizes a box around the text with a margin of a quarter of the text height and centers it
        /// vertically within the image height. For text 4,000,000 wide and 800,000 high with
        /// imgSize 2,000,000: margin 200,000, box height 1,200,000, offset 400,000, giving x pos.X
        /// to pos.X+4,400,000 and y pos.Y+400,000 to pos.Y+1,600,000.
        /// </summary>
        private Basic.TCoordRect GetSubcircuitHintRect(ISchPainterContext context, Point pos, string text, 
            FontInfo font, int imgSize, out int margin)
        {
            Size textSize = MeasureString(context, text, font, false);
            margin = textSize.Height / 4;
            int verticalOffset = (imgSize - (textSize.Height + 2 * margin)) / 2;

            return new Basic.TCoordRect
            {
                x1 = pos.X,
                y1 = pos.Y + verticalOffset,
                x2 = pos.X + textSize.Width + 2 * margin,
                y2 = pos.Y + textSize.Height + verticalOffset + 2 * margin
            };
        }

        /// <summary>
        /// Chooses blend level and grayscale from the object's masking state, picks metafile or
        /// bitmap by output type, and draws the bulb into the current group with the resulting
        /// alpha.
        /// </summary>
        private void DrawBulbImage(ISchPainterContext context, DrawObjectInfo graphicalObject, ISchControl bulbControl, Point pos, int imageSize)
        {
            var bulbRect = GetBulbImageRect(context, pos, imageSize);
            bulbControl.AddBoundingBox(bulbRect);
            int blendLevel = GetBlendLevelForObject(graphicalObject, context);
            // A blend level of -1 means no blending applies; only then does compilation masking
            // make the image gray.
            bool isMasked = blendLevel == -1 && graphicalObject.CompilationMasked;
            // Objects not editable in the current view fade by the physical view dim level, unless
            // the whole document is already dimmed or masked.
            if (!graphicalObject.IsEditableInCurrentView(context) && !context.DrawProperties.DocumentIsDimmed && !context.DrawProperties.DocumentIsMasked)
            {
                blendLevel = context.DrawProperties.PhysicalViewDimLevel;
                isMasked = blendLevel > 0;
            }

            // Metafile output gets the vector image; other output gets the cached bitmap.
            Image bulbImage = context.Settings.IsMetaFile ? (Image)GetBlueBulbMeta() : GetBlueBulbBmp();
            Image bulbGray = bulbImage;
            bool grayScale = false;

            if (isMasked || context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_GrayScale)
            {
                bulbGray = GetGrayScale(bulbImage);
                grayScale = true;
            }

            float alpha = 1f;
            if (blendLevel != -1)
            {
                // Alpha falls as the blend level rises: a level of 30 gives 0.7, and values below
                // zero are capped at 1.
                alpha = Math.Min(1f, (100f - blendLevel) / 100f);
            }
            
            context.DrawGroup.DrawImage(bulbGray, bulbRect.Left, bulbRect.Bottom, bulbRect.Right, bulbRect.Top, alpha, grayScale);
        }

        /// <summary>
        /// A square imageSize on each side whose right edge sits on pos.X and which extends from
        /// pos.Y by imageSize.
        /// </summary>
        private static Basic.TCoordRect GetBulbImageRect(ISchPainterContext context, Point pos, int imageSize)
        {
            return new Basic.TCoordRect
            {
                x1 = pos.X - imageSize,
                y1 = pos.Y,
                x2 = pos.X,
                y2 = pos.Y + imageSize
            };
        }

        /// <summary>
        /// When selections are displayed, a rectangle around the component bounds is added after
        /// the base guide lines.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DrawGuideLines(graphicalObject, context);

            if (context.Settings.DisplaySelections)
            {
                var bounds = GetNonAccessibleChildrenBounds(graphicalObject);
                PenInfo penInfo = GetGuideLinePenInfo(context, graphicalObject);

                DrawRectangle(context, penInfo, bounds);
            }
        }

        /// <summary>
        /// Filter for the component's child iteration when no alternate symbol is drawn; by default
        /// it takes the spatial object set.
        /// </summary>
        protected virtual TObjectSet GetIterateFilter(ISchComponent component)
        {
            return SchematicConstants.SpatialObjectsSet;
        }

        /// <summary>
        /// Every handle, overlay and hit test in this class is positioned from this rectangle, so
        /// an override moves all of them.
        /// </summary>
        protected virtual Rectangle GetNonAccessibleChildrenBounds(DrawObjectInfo graphicalObject)
        {
            return graphicalObject.NonAccessibleChildrenBounds;
        }

        /// <summary>
        /// True only during multi-variant export, for a component whose unique id the project
        /// context reports as having variants.
        /// </summary>
        protected override bool HasVariants(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            return context.Settings.IsMultiVariantExport
                && graphicalObject.DrawObj is ISchComponent comp && context.ProjectContext.HasVariants(comp.GetState_UniqueId());
        }

        /// <summary>
        /// Four corner points plus four edge midpoints of the bounds; drawing and hit testing use
        /// the corners, and the background handles use all eight.
        /// </summary>
        private struct Handles
        {
            public Point LocationRightTop;
            public Point LocationLeftBottom;
            public Point LocationLeftTop;
            public Point LocationRightBottom;
            public Point LocationLeftMidY;
            public Point LocationRightMidY;
            public Point LocationMidXTop;
            public Point LocationMidXBottom;
        }
    }
}
