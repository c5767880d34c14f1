/*
 * Converts between a WPF Point and an Rt_SystemDesign Position. Outgoing coordinates are rounded
 * to the given number of decimals, so 1.23456 with 2 gives 1.23. Converting back drops the
 * Autoposition flag.
 */
using System;
using System.Windows;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters
{
    public  static class PositionConverter
    {
        public static Position ConvertTo(Point point, bool autoposition, int tolerance)
        {
            return new Position
            {
                X = Math.Round(point.X,tolerance),
                Y = Math.Round(point.Y,tolerance),
                Autoposition = autoposition
            };
        }

        public static Point ConvertFrom(Position position)
        {
            return new Point
            {
                X = position.X,
                Y = position.Y
            };
        }
    }
}
