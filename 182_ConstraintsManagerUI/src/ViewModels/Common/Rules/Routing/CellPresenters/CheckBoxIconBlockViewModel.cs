/*
 * Draws a 14 by 14 image centred in its grid cell, choosing the file from the source's three-state
 * value and the current theme, and writes a click back to the source. Every text, colour and
 * margin member returns a fixed null, false or zero, because the block shows only the image.
 */
using System;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Themes;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing.CellPresenters
{
    /// <summary>
    /// Image block that draws a check box for a boolean source (checked, unchecked, or mixed when
    /// the source is null); a click toggles the source: unchecked and mixed become checked.
    /// </summary>
    internal class CheckBoxIconBlockViewModel : IFastGridCellBlock
    {
        private const string IconFolder = "pack://application:,,,/ConstraintsManager.UI;component/Images/";

        private readonly IBooleanSource source;

        public CheckBoxIconBlockViewModel(IBooleanSource source)
        {
            this.source = source;
        }

        public FastGridBlockType BlockType => FastGridBlockType.Image;

        public FastGridBlockPosition Position => FastGridBlockPosition.Center;

        public Color? FontColor => null;

        public Color? HoverFontColor => null;

        public bool IsItalic => false;

        public bool IsBold => false;

        public bool IsHighlighted => false;

        public string TextData => null;

        public string ImageSource
        {
            get
            {
                // The switch covers all three values of bool?, so it needs no default arm.
                var state = source.IsChecked switch
                {
                    true => "CheckBoxChecked",
                    false => "CheckBoxUnchecked",
                    null => "CheckBoxIndeterminate",
                };
                // When the theme name matches the dark theme string, the _Dark icon set is used,
                // otherwise _Light. For example, a null source under any other theme gives
                // IconFolder + "CheckBoxIndeterminate_Light.png".
                var theme = ThemeManager.ThemeName == "Melnotro Dark Gray" ? "_Dark" : "_Light";
                return IconFolder + state + theme + ".png";
            }
        }

        public int ImageWidth => 14;

        public int ImageHeight => 14;

        public int LeftMargin => 0;

        public int TopMargin => 0;

        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.Transparent;

        public object CommandParameter => null;

        public string ToolTip => null;

        public void HandleMouseClick()
        {
            // Only the source is written; the image changes the next time ImageSource is read.
            source.IsChecked = source.IsChecked != true;
        }
    }
}
