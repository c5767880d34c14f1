using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Melnotro.Pcb.Common.Helpers
{
    /// <summary>
    /// What the PCB views' view models share: values shown as percent texts and read back from
    /// them, clamping, and whether a hot key may run while the keyboard focus is where it is.
    /// </summary>
    public static class ViewModelHelper
    {
        /// <summary>A percentage as shown, e.g. 25 as "25%" and 37.5 as "37.5%".</summary>
        public static string ConvertToPercentString(float value)
        {
            return value.ToString("0.##", CultureInfo.CurrentCulture) + "%";
        }

        /// <summary>
        /// Reads a percentage typed with or without its sign ("37.5%", " 40 "); false when the
        /// text is no number.
        /// </summary>
        public static bool TryConvertBackFromPercentString(string text, out float value)
        {
            value = 0;
            if (text == null)
            {
                return false;
            }

            var number = text.Trim();
            if (number.EndsWith("%", StringComparison.Ordinal))
            {
                number = number.Substring(0, number.Length - 1).TrimEnd();
            }

            return float.TryParse(number, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// A hot key is left to the focused element while it takes text input (a text box or a
        /// password box).
        /// </summary>
        public static bool IsHotKeyCanNotBeProcessed(KeyboardDevice keyboard)
        {
            var focused = keyboard?.FocusedElement;
            return focused is TextBoxBase || focused is PasswordBox;
        }
    }
}
