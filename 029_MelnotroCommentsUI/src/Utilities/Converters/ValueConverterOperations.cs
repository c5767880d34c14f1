/*
 * Two WPF converters size and place windows against the working area of the screen that holds the
 * main window, found through DxpHelper.GetMainWindowHandle. One returns the offset that centres a
 * given width or height on that screen. The other caps an image's width or height at 70% of that
 * screen. In both, a parameter of "Height" selects the vertical dimension and anything else
 * selects the horizontal one, and both are one-way.
 */
using Melnotro.Comments.Helpers;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using Binding = System.Windows.Data.Binding;

namespace Melnotro.Comments.UI.Utilities.Converters
{

    [ValueConversion(typeof(double), typeof(double))]
    public class DimentionToScreenOffsetCenterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var offsetValue = 0.0; //default val
            var dimention = Dimention.Width; //default val            

            if (parameter != null && parameter.ToString().SameText("Height"))
            {
                dimention = Dimention.Height;
            }
            double originalValue;
            // A value that doesn't parse as a double, including null, leaves the offset at 0.
            if (double.TryParse((value?.ToString()), out originalValue))
            {
                var screen = Screen.FromHandle(DxpHelper.GetMainWindowHandle());
                switch (dimention)
                {
                    case Dimention.Width:
                        {

                            // Centres within the working area, then shifts by its left edge so the
                            // result is in virtual-screen coordinates, where a monitor to the left
                            // of the primary has a negative Left. Example: width 1920, value 800
                            // and Left -1920 give (1920 - 800) / 2 = 560, then 560 - 1920 = -1360.
                            offsetValue = (screen.WorkingArea.Width - originalValue) / 2;
                            if (screen.WorkingArea.Left < 0)
                            {
                                offsetValue = screen.WorkingArea.Left + offsetValue;
                            }
                            else if (screen.WorkingArea.Left > 0)
                            {
                                offsetValue += screen.WorkingArea.Left;
                            }
                            break;
                        }
                    case Dimention.Height:
                        {
                            // Works like the width case on the vertical axis, using the working
                            // area's Top.
                            offsetValue = (screen.WorkingArea.Height - originalValue) / 2;
                            if (screen.WorkingArea.Top < 0)
                            {
                                offsetValue = screen.WorkingArea.Top + offsetValue;
                            }
                            else if (screen.WorkingArea.Top > 0)
                            {
                                offsetValue += screen.WorkingArea.Top;
                            }
                            break;
                        }
                }
            }
            return offsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // DoNothing leaves the binding source unchanged.
            return Binding.DoNothing;
        }
    }

    [ValueConversion(typeof(System.Windows.Media.ImageSource), typeof(double))]
    public class ImageSizeToScreenSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var currentImage = value as System.Windows.Media.ImageSource;
            if (currentImage != null)
            {
                var screen = Screen.FromHandle(DxpHelper.GetMainWindowHandle());                            
                var dimention = Dimention.Width;
                var proportionOfWorkingArea = 0.7;
                if (parameter != null && parameter.ToString().SameText("Height"))
                {
                    dimention = Dimention.Height;
                }
                switch (dimention)
                {
                    case Dimention.Width:                                               
                        {
                            // The result is never wider than the image itself or 70% of the
                            // working area. For a 2000-pixel image on a 1920-wide area this gives
                            // min(2000, 1344) = 1344.
                            return Math.Min(currentImage.Width, screen.WorkingArea.Width * proportionOfWorkingArea);                            
                        }
                    case Dimention.Height:
                        {
                            return Math.Min(currentImage.Height, screen.WorkingArea.Height * proportionOfWorkingArea);
                        }
                }
            }
            // Returns NaN when the value is not an ImageSource. For a Width or Height binding, WPF
            // treats NaN as automatic sizing.
            return double.NaN;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Pairs a converted object with a flag saying whether the conversion is finished.
    /// </summary>
    public class ValueConverterChainResult
    {
        public object Result { get; set; }
        public bool ConversionComplete { get; set; }
    }
}
