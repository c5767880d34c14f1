/*
 * Context menu painted from the shared Style palette. MenuRenderer fills the background, draws a
 * one-pixel border, highlights the selected item and swaps its text color; SkinnedContextMenu
 * installs that renderer.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Melnotro.Controls.Custom
{
    public class MenuRenderer : ToolStripRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.FillRectangle(Style.PanelBackgroundBrush, e.AffectedBounds);
            // Width-1 and Height-1 keep the border inside the strip, since DrawRectangle covers
            // one extra pixel to the right and bottom.
            e.Graphics.DrawRectangle(Style.DefaultBorderPen,
                new Rectangle(0, 0, e.ToolStrip.Bounds.Width - 1, e.ToolStrip.Bounds.Height - 1));
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            if (e.Vertical) return;
            var r = e.Item.Bounds;
            // Vertical separators draw nothing. A horizontal one is a line at half the item height
            // from x=34; for example, a 7-pixel item gets its line at y=3.
            var h = (int)((float)r.Height / 2);
            e.Graphics.DrawLine(Style.DefaultBorderPen, new Point(34, h), new Point(r.Width, h));
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected)
                e.Graphics.FillRectangle(Style.MenuHighlightBrush,
                    new Rectangle(1, 1, e.Item.Bounds.Width - 2, e.Item.Height - 2));
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item.Selected)
                e.TextColor = Style.HighlightTextColor;
            else
                e.TextColor = Style.DefaultTextColor;
            // Only the color is changed here; the base renderer still draws the text.
            base.OnRenderItemText(e);
        }
    }

    public class SkinnedContextMenu : ContextMenuStrip
    {
        public SkinnedContextMenu()
        {
            ForeColor = Style.DefaultTextColor;
            Renderer = new MenuRenderer();
        }
    }

}
