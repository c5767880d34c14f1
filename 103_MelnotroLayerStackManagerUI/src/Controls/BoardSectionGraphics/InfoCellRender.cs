/*
 * Draws one info column cell of fixed height: a bordered rectangle in the info cell brushes, then,
 * if the model has a header, the header text clipped to the cell. The text is placed by
 * Model.Alignment and shifted by Model.Offset. The cell's size is fixed in the constructor by
 * ColumnSize, which also sets Width and Height for layout.
 */
using System;
using System.Windows;
using System.Windows.Media;

using Melnotro.Controls.Wpf.Helpers;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

/// <summary>
/// The info cell render
/// </summary>
public class InfoCellRender : BaseItemRender<InfoColumnViewModel>
{
    private Size columnSize;

    /// <summary>
    /// Initializes a new instance of the <see cref="InfoCellRender"/> class.
    /// </summary>
    /// <param name="model"><see cref="InfoColumnViewModel"/> viewmodel instance</param>
    /// <param name="width">Column width</param>
    public InfoCellRender(InfoColumnViewModel model, double width)
        : base(model)
    {
        // The width comes from the caller; the height is always Consts.DefaultColumnHeight (22).
        ColumnSize = new Size(width, Consts.DefaultColumnHeight);
    }

    #region

    private Size ColumnSize
    {
        get => columnSize;
        set
        {
            columnSize = value;
            Width = value.Width;
            Height = value.Height;
        }
    }

    #endregion

    /// <inheritdoc/>
    protected override void OnRender(DrawingContext dc)
    {
        var border = new Pen(BoardRenderBrushService.InfoCell.ColumnBorderBrush, Consts.BorderThickness);

        dc.DrawRectangle(BoardRenderBrushService.InfoCell.ColumnBackground, border, new Rect(new Size(ColumnSize.Width, ColumnSize.Height)));

        if (!string.IsNullOrEmpty(Model.Header))
        {
            // The measured text width is only used by the Right case to align the text's right
            // edge.
            var textSize = GetGlyph(Model.Header,
                ResourceHelper.GetResourceByKey<double>("NormalFontSize")).ComputeAlignmentBox();

            // Clipping to the cell keeps long or offset headers from drawing over neighbouring
            // cells. The finally block pops this clip even if drawing throws, so the drawing
            // context's push/pop stack stays balanced; each case pops its own transform first.
            dc.PushClip(new RectangleGeometry(new Rect(ColumnSize)));
            try
            {
                switch (Model.Alignment)
                {
                    case (HorizontalAlignment.Left):
                    // Stretch is drawn the same as Left: 6 units in from the left edge and 3 down,
                    // plus the offset.
                    case (HorizontalAlignment.Stretch):
                        dc.PushTransform(new TranslateTransform(6.0 + Model.Offset.X, 3.0 + Model.Offset.Y));
                        dc.DrawGlyphRun(BoardRenderBrushService.InfoCell.ColumnForeground,
                            GetGlyph(Model.Header, ResourceHelper.GetResourceByKey<double>("NormalFontSize")));
                        dc.Pop();
                        break;

                    case (HorizontalAlignment.Center):
                        // The text's left edge starts at the cell's midpoint, e.g. Width 100 and
                        // Offset.X 0 put it at x = 50.
                        dc.PushTransform(new TranslateTransform(Width / 2.0 + Model.Offset.X, 3.0 + Model.Offset.Y));
                        dc.DrawGlyphRun(BoardRenderBrushService.InfoCell.ColumnForeground,
                            GetGlyph(Model.Header, ResourceHelper.GetResourceByKey<double>("NormalFontSize")));
                        dc.Pop();
                        break;

                    case (HorizontalAlignment.Right):
                        // Example: Width 100, text width 40, header offset 6 and Offset.X 0 give
                        // |100 - 40 - 6| = 54. Math.Abs turns a negative result, where the text is
                        // wider than the space, into a positive x.
                        var offset = Math.Abs(Width - textSize.Width - Consts.DefaultColumnHeaderOffset + Model.Offset.X);
                        dc.PushTransform(new TranslateTransform(offset, 3.0 + Model.Offset.Y));
                        dc.DrawGlyphRun(BoardRenderBrushService.InfoCell.ColumnForeground,
                            GetGlyph(Model.Header, ResourceHelper.GetResourceByKey<double>("NormalFontSize")));
                        dc.Pop();
                        break;
                }
            }
            finally
            {
                dc.Pop();
            }
        }

        base.OnRender(dc);
    }
}
