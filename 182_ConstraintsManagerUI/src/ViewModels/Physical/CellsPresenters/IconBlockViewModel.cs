/*
 * A clickable icon block for a grid cell, with its image fixed at construction, no text and no
 * font colors. A click raises MouseHandled with empty arguments. Size, margins, position, tooltip
 * and command parameter are left for the creator to set.
 */
using System;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters
{
    internal class IconBlockViewModel : IFastGridCellBlock
    {
        public event EventHandler MouseHandled;

        /// <summary>
        /// The size defaults to 16 by 16. The constraint set icon in
        /// PhysicalTextValuesCellViewModel overrides it to 4 by 4.
        /// </summary>
        public int ImageWidth { get; set; } = 16;

        public int ImageHeight { get; set; } = 16;

        public IconBlockViewModel(string imageSource)
        {
            ImageSource = imageSource;
        }

        public string ToolTip { get; set; }

        public void HandleMouseClick()
        {
            OnMouseHandle();
        }

        public FastGridBlockPosition Position { get; set; }

        public FastGridBlockType BlockType => FastGridBlockType.Icon;

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }

        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.NoHighlightIcon;

        public System.Windows.Media.Color? HoverFontColor => null;

        public bool IsItalic => false;

        public bool IsBold => false;

        public bool IsHighlighted => false;

        public string TextData => null;

        public string ImageSource { get; }

        public System.Windows.Media.Color? FontColor => null;

        public object CommandParameter { get; set; }

        private void OnMouseHandle()
        {
            MouseHandled?.Invoke(this, EventArgs.Empty);
        }
    }
}
