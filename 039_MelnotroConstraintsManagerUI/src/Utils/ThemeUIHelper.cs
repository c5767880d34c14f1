/*
 * Supplies the constraint-set foreground brush from the theme's "ConstraintSetForeground" color,
 * or from a fixed green when the theme lacks that color.
 */
using System.Windows.Media;
using DXP;

namespace Melnotro.ConstraintsManager.UI.Utils
{
    public class ThemeUIHelper
    {
        private static Brush constraintSetForeground;
        /// <summary>
        /// The brush is built on first read and reused afterwards, so a later theme change does not
        /// alter it.
        /// </summary>
        public static Brush ConstraintSetForeground => constraintSetForeground ??= GetBrushForeground();
        private static Brush GetBrushForeground()
        {
            if (DxpThemeManager.GetElementColor("ConstraintManagerColors", "ConstraintSetForeground", out var color))
            {
                return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
            }
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#66C562"));
        }
    }
}
