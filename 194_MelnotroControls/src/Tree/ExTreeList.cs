/*
 * Shows an empty-state message on a DevExpress tree list while it holds no nodes. Any change to
 * the nodes hides or shows the tree view and forces a repaint. The paint first draws the normal
 * list. If the list is empty, it then covers it with the empty colour, centres the text with the
 * underlined action text below it, and records where the action text went. A click is matched
 * against that recorded area, so the action can only fire after an empty paint has laid it out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace Melnotro.Controls.Tree
{
    /// <summary>
    /// A tree list that, while it holds no nodes, shows its empty text (and under it the empty
    /// action's link text, which runs the action when clicked) on its empty colour.
    /// </summary>
    public class ExTreeList : TreeList
    {
        /// <summary>
        /// Area of the action text from the most recent empty paint. It stays empty until such a
        /// paint, and with no action text its width is zero, so no click can fall inside it.
        /// </summary>
        private Rectangle actionBounds;

        public ExTreeList()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            TreeViewVisible = false;
        }

        public string EmptyText { get; set; } = "";
        public Color EmptyTextColor { get; set; } = Color.FromArgb(96, 96, 96);
        public Font EmptyTextFont { get; set; } = SystemFonts.DefaultFont;
        public Color EmptyColor { get; set; } = Color.White;
        public Action EmptyAction { get; set; }
        public string EmptyActionText { get; set; } = "";
        public Font EmptyActionFont { get; set; } = SystemFonts.DefaultFont;
        public bool DrawSingleBorder { get; set; }

        public bool IsEmpty
        {
            get { return Nodes.Count == 0; }
        }

        protected override void OnNodesChanged()
        {
            TreeViewVisible = !IsEmpty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsEmpty)
                return;
            using (var back = new SolidBrush(EmptyColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            var textSize = TextRenderer.MeasureText(EmptyText ?? "", EmptyTextFont);
            var actionSize = string.IsNullOrEmpty(EmptyActionText) ? Size.Empty : TextRenderer.MeasureText(EmptyActionText, EmptyActionFont);
            // Text and action are centred together vertically: a 200-pixel client with a 20-pixel
            // text and a 16-pixel action gives top = (200 - 20 - 16) / 2 = 82, so the action
            // starts at 102.
            int top = (ClientSize.Height - textSize.Height - actionSize.Height) / 2;
            TextRenderer.DrawText(e.Graphics, EmptyText ?? "", EmptyTextFont,
                new Rectangle(0, top, ClientSize.Width, textSize.Height), EmptyTextColor, TextFormatFlags.HorizontalCenter);
            actionBounds = new Rectangle((ClientSize.Width - actionSize.Width) / 2, top + textSize.Height, actionSize.Width, actionSize.Height);
            if (!actionSize.IsEmpty)
                TextRenderer.DrawText(e.Graphics, EmptyActionText, new Font(EmptyActionFont, FontStyle.Underline), actionBounds, Style.HighlightBackgroundColor);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IsEmpty && EmptyAction != null && actionBounds.Contains(e.Location))
                EmptyAction();
        }
    }
}
