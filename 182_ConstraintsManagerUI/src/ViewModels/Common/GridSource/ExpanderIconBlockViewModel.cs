/*
 * Supplies a small image block for an expandable row. Each read of ImageSource checks both the
 * current theme name and the item's IsExpanded flag, so the icon follows whichever one changed. A
 * down arrow shows when the item is expanded and a left arrow when it is not. A click only raises
 * IsExpandedChanged and changes no state itself; the subscriber has to update IsExpanded before
 * the next read shows the other arrow.
 */
using System.Windows.Media;
using Melnotro.Controls.Wpf.Themes;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    internal class ExpanderIconBlockViewModel : IFastGridCellBlock
    {
        private readonly IExpandableItem _expandable;
        private const string ExpandedDarkIconSource = "pack://application:,,,/ConstraintsManager.UI;component/Images/ArrowDown_Dark.png";
        private const string NotExpandedDarkIconSource = "pack://application:,,,/ConstraintsManager.UI;component/Images/ArrowLeft_Dark.png";
        private const string ExpandedLightIconSource = "pack://application:,,,/ConstraintsManager.UI;component/Images/ArrowDown_Light.png";
        private const string NotExpandedLightIconSource = "pack://application:,,,/ConstraintsManager.UI;component/Images/ArrowLeft_Light.png";

        public ExpanderIconBlockViewModel(IExpandableItem expandable)
        {
            _expandable = expandable;
        }

        public FastGridBlockType BlockType => FastGridBlockType.Image;

        public event EventHandler IsExpandedChanged;

        public Color? FontColor => null;
        public Color? HoverFontColor => null;

        public bool IsItalic => false;

        public bool IsBold => false;

        public string TextData => null;

        public string ImageSource
        {
            get
            {
                // Only this exact theme name selects the dark icon set; every other theme name,
                // including null, gets the light icons.
                if (ThemeManager.ThemeName == "Melnotro Dark Gray")
                {
                    return _expandable.IsExpanded ? ExpandedDarkIconSource : NotExpandedDarkIconSource;
                }

                return _expandable.IsExpanded ? ExpandedLightIconSource : NotExpandedLightIconSource;
            }
        }

        /// <summary>
        /// Fixed pixel size of the arrow image, 8 wide and 14 high, whatever the theme.
        /// </summary>
        public int ImageWidth => 8;
        public int ImageHeight => 14;

        public bool IsHighlighted => false;

        /// <summary>
        /// Neither margin is ever assigned, so both stay 0.
        /// </summary>
        public int LeftMargin { get; }
        public int TopMargin { get; }

        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.Transparent;

        public object CommandParameter => null;

        public string ToolTip => null;

        public void HandleMouseClick()
        {
            // Does nothing when no handler is attached, so without a subscriber a click leaves the
            // arrow unchanged.
            IsExpandedChanged?.Invoke(this, EventArgs.Empty);
        }

        public FastGridBlockPosition Position => FastGridBlockPosition.Left;
    }
}
