/*
 * A grid cell block that draws a filled rectangle in the color passed at construction. It has no
 * text or image and a default size of 12 by 12. On hover its color switches to the theme's control
 * border color. A click raises MouseHandled with empty arguments.
 */
using System;
using Melnotro.Controls.Wpf.Helpers;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters
{
    internal class RectangleBlockViewModel : IFastGridCellBlock
    {
        /// <summary>
        /// The border color is read once from theme resources and is shared by all instances as the
        /// hover color.
        /// </summary>
        private static readonly System.Windows.Media.Color borderColor =
            ResourceHelper.GetSolidBrushByKey("ControlBorderBrush").Color;

        public event EventHandler MouseHandled;

        public int ImageWidth { get; set; } = 12;

        public int ImageHeight { get; set; } = 12;

        /// <summary>
        /// The fill is carried in FontColor and cannot change after construction.
        /// </summary>
        public RectangleBlockViewModel(System.Windows.Media.Color color)
        {
            FontColor = color;
        }

        public string ToolTip { get; set; }

        public void HandleMouseClick()
        {
            OnMouseHandle();
        }

        public FastGridBlockPosition Position { get; set; }

        public FastGridBlockType BlockType => FastGridBlockType.Rectangle;

        public string ImageSource => null;

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }

        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.NoHighlightIcon;

        public System.Windows.Media.Color? HoverFontColor => borderColor;

        public bool IsItalic => false;

        public bool IsBold => false;

        public bool IsHighlighted => false;

        public string TextData => null;

        public System.Windows.Media.Color? FontColor { get; }

        public object CommandParameter { get; set; }

        private void OnMouseHandle()
        {
            MouseHandled?.Invoke(this, EventArgs.Empty);
        }
    }
}
