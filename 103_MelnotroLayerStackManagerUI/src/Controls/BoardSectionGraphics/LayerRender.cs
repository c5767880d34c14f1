/*
 * Renders one layer row of a layer stack. It draws a rectangle filled with a brush picked from the
 * layer's type flags, then the layer name, type and thickness at fixed x positions. The row width
 * comes from the parent LayerStackRender and its height scales with the model's size ratio. Fill
 * and text brushes for disabled layers are faded copies. The parent also supplies the branch
 * section model used to look up this layer's stack.
 */
using System;
using System.Linq;
using Melnotro.LayerStackManager.UI.ViewModels;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

using Melnotro.Controls.Wpf.Helpers;

/// <summary>
/// Layer rendering class
/// </summary>
public class LayerRender : BaseItemRender<LayerSectionViewModel>, ICloneable
{
    /// <summary>
    /// Opacity given to both the fill and the text of disabled layers.
    /// </summary>
    private const double DefaultOpacity = 0.1;

    private readonly LayerSectionViewModel model;
    private Size layerSize;

    /// <summary>
    /// Layer rendering class
    /// </summary>
    /// <param name="model">LayerSectionViewModel instance</param>
    /// <param name="parentRender">Parent LayerStackRender class</param>
    public LayerRender(LayerSectionViewModel model, LayerStackRender parentRender)
        : base(model)
    {
        this.model = model;
        LayerStackRender = parentRender;

        // Height is 22 times model.SizeRation, so a ratio of 2 gives a 44-unit row; the width
        // follows the parent at construction time.
        LayerSize = new Size(parentRender.Width, Consts.DefaultLayerHeight * model.SizeRation);

        // The fill is chosen once here, so later changes to the model's flags or IsEnabled only
        // show up in a new instance, for example one made by Clone.
        var brush = GetLayerBrush();
        if (!model.IsEnabled)
        {
            // A new brush is made instead of setting Opacity on the looked-up one. That brush may
            // be a shared static or resource, and changing it would fade every other layer using
            // it.
            var newBrush = new SolidColorBrush(brush.Color);
            newBrush.Opacity = DefaultOpacity;
            brush = newBrush;
        }

        LayerColor = brush;
    }

    #region Properties

    /// <summary>
    /// Layer stack render instance
    /// </summary>
    public LayerStackRender LayerStackRender { get; }

    private SolidColorBrush LayerColor { get; }

    /// <summary>
    /// Layer size
    /// </summary>
    public Size LayerSize
    {
        get { return layerSize; }
        set
        {
            layerSize = value;
            Width = value.Width;
            Height = value.Height;
        }
    }

    #endregion

    /// <inheritdoc/>
    protected override void OnRender(DrawingContext dc)
    {
        var pen = Model.IsAirGap
            ? new Pen(BoardRenderBrushService.Layer.AirGapLayerBorderBrush, Consts.BorderThickness)
            : new Pen(BoardRenderBrushService.Layer.LayerBorderBrush, Consts.BorderThickness);

        // The rectangle starts at the element's origin and covers the whole LayerSize.
        dc.DrawRectangle(LayerColor, pen, new Rect(LayerSize));

        var foregroundBrush = BoardRenderBrushService.Layer.LayerForeground;
        if (!model.IsEnabled)
        {
            var newBrush = new SolidColorBrush(foregroundBrush.Color);
            newBrush.Opacity = DefaultOpacity;
            foregroundBrush = newBrush;
        }

        if (!string.IsNullOrEmpty(Model.LayerName))
        {
            // Name, type and thickness are drawn at x = 6, 44 and 124, each 3 down. They are not
            // clipped, so long text can run into the next column.
            dc.PushTransform(new TranslateTransform(6, 3));
            dc.DrawGlyphRun(foregroundBrush,
                GetGlyph(Model.LayerName, ResourceHelper.GetResourceByKey<double>("NormalFontSize"), true));
            dc.Pop();
        }

        if (!string.IsNullOrEmpty(Model.LayerType))
        {
            dc.PushTransform(new TranslateTransform(44, 3));
            dc.DrawGlyphRun(foregroundBrush,
                GetGlyph(Model.LayerType, ResourceHelper.GetResourceByKey<double>("NormalFontSize")));
            dc.Pop();
        }

        if (!string.IsNullOrEmpty(Model.Thickness))
        {
            dc.PushTransform(new TranslateTransform(124, 3));
            dc.DrawGlyphRun(foregroundBrush,
                GetGlyph(Model.Thickness, ResourceHelper.GetResourceByKey<double>("NormalFontSize")));
            dc.Pop();
        }

        base.OnRender(dc);
    }

    /// <summary>
    /// The first matching flag wins, so the order matters. Air gaps come before all others, and the
    /// general IsIsolation check comes after the core and prepreg checks. A layer flagged both
    /// IsIsolationCore and IsIsolation gets CoreLayerBrush. If no flag matches, DefaultLayerBrush
    /// is used.
    /// </summary>
    private SolidColorBrush GetLayerBrush()
    {
        if (Model.IsAirGap)
        {
            return BoardRenderBrushService.Layer.AirGapLayerBackground;
        }
        
        if (Model.IsOverlay)
        {
            return FindResource(LayerGridResourceKeys.OverlayLayerBrush) as SolidColorBrush;
        }

        if (Model.IsSolderMask)
        {
            // A solder mask layer uses the brush derived from its source layer when that is a
            // SolidColorBrush; any other result falls back to the solder mask resource brush.
            if (Helper.GetLayerBrushOrResourceKey(Model.SourceLayer, null) is not SolidColorBrush brush)
            {
                return FindResource(LayerGridResourceKeys.SolderMaskLayerBrush) as SolidColorBrush;
            }

            return brush;
        }

        if (Model.IsSurfaceFinish)
        {
            return FindResource(LayerGridResourceKeys.SurfaceFinishLayerBrush) as SolidColorBrush;
        }

        if (Model.IsElectric)
        {
            return FindResource(LayerGridResourceKeys.ElectricLayerBrush) as SolidColorBrush;
        }

        if (Model.IsIsolationCore)
        {
            return FindResource(LayerGridResourceKeys.CoreLayerBrush) as SolidColorBrush;
        }

        if (Model.IsIsolationPrepreg)
        {
            return FindResource(LayerGridResourceKeys.PrepregLayerBrush) as SolidColorBrush;
        }

        if (Model.IsAdhesive)
        {
            return FindResource(LayerGridResourceKeys.AdhesiveLayerBrush) as SolidColorBrush;
        }

        if (Model.IsPlating)
        {
            return FindResource(LayerGridResourceKeys.PlatingLayerBrush) as SolidColorBrush;
        }

        if (Model.IsStiffener)
        {
            return FindResource(LayerGridResourceKeys.StiffenerLayerBrush) as SolidColorBrush;
        }

        if (Model.IsMisc)
        {
            return FindResource(LayerGridResourceKeys.MiscLayerBrush) as SolidColorBrush;
        }

        if (Model.IsMarking)
        {
            return FindResource(LayerGridResourceKeys.MarkingLayerBrush) as SolidColorBrush;
        }

        if (Model.IsIsolation)
        {
            return FindResource(LayerGridResourceKeys.IsolationLayerBrush) as SolidColorBrush;
        }

        return FindResource(LayerGridResourceKeys.DefaultLayerBrush) as SolidColorBrush;
    }

    /// <summary>
    /// Returns branch section model reference
    /// </summary>
    public BranchSectionViewModel GetBranchSectionModel()
    {
        return LayerStackRender.Model;
    }

    /// <summary>
    /// Returns stack section model reference
    /// </summary>
    public BranchSectionStackViewModel GetStackSectionModel()
    {
        // Returns null when no stack in the parent's branch model has an Id equal to the layer's
        // StackSectionId.
        return LayerStackRender.Model.Stacks.FirstOrDefault(x => x.Id == Model.StackSectionId);
    }

    /// <summary>
    /// Clones current layer
    /// </summary>
    public LayerRender Clone()
    {
        // The constructor runs again, so size and brushes are worked out anew from the model's
        // current state; the model and parent are shared, not copied.
        return new LayerRender(Model, LayerStackRender);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
