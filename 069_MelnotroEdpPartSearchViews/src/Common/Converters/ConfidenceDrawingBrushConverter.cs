/*
 * Converts a match confidence between 0 and 1 into a pie-chart brush. The confidence sets the
 * angle of a filled wedge, and its 0 to 10 score sets the wedge colour. Below 1, the wedge is
 * drawn over a full Background circle. At 1 or above, only a full circle is drawn. All four
 * colours are settable properties.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Melnotro.Edp.PartSearch.Views.Common.Converters
{
    [ValueConversion(typeof(double), typeof(Brush))]
    public sealed class ConfidenceDrawingBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var matchConfidence = (double)value;
            // Convert.ToInt32 rounds half to even, so 0.25 gives 2.5, which becomes 2 (low), and
            // 0.75 gives 7.5, which becomes 8 (high).
            var score = System.Convert.ToInt32(matchConfidence * 10);

            Geometry geometry;
            var drawingGroup = new DrawingGroup();

            if (matchConfidence >= 1)
            {
                geometry = new EllipseGeometry(new Point(0, 0), 100, 100);
            }
            else
            {
                // The background disc goes in first so the wedge added after it paints on top.
                drawingGroup.Children.Add(
                    new GeometryDrawing(Background, null, new EllipseGeometry(new Point(0, 0), 100, 100)));

                // This is the SVG large-arc flag, needed once the wedge covers half the circle or
                // more.
                var large = matchConfidence >= 0.5 ? 1 : 0;
                // The path starts at the centre, runs to the bottom point (0,100) and sweeps the
                // arc to the end point. For 0.25, theta is π/2 and the end is (-100,0), a quarter
                // circle. The invariant culture keeps '.' as the decimal mark, because commas
                // separate the coordinates.
                var theta = matchConfidence * 2 * Math.PI;
                var endX = Math.Sin(theta) * -100;
                var endY = Math.Cos(theta) * 100;
                var pathString = string.Format(
                    CultureInfo.InvariantCulture,
                    "M0,0 L0,100 A100,100 0 {0} 1 {1:F},{2:F} z",
                    large,
                    endX,
                    endY);

                geometry = Geometry.Parse(pathString);
            }

            drawingGroup.Children.Add(
                new GeometryDrawing(GetProgressColor(score), null, geometry));

            return new DrawingBrush(drawingGroup);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            Binding.DoNothing;

        /// <summary>
        /// A score outside 0 to 10 falls through to Background. This happens for negative input, or
        /// for input above 1.05 (a score of 11 or more).
        /// </summary>
        private Brush GetProgressColor(int score)
        {
            if (score is >= 0 and < 4)
            {
                return LowConfidence;
            }

            if (score is >= 4 and < 7)
            {
                return MediumConfidence;
            }

            if (score is >= 7 and <= 10)
            {
                return HighConfidence;
            }

            //unknown confidence
            return Background;
        }

        public Brush Background { get; set; } = Brushes.DimGray;

        public Brush LowConfidence { get; set; } = Brushes.DarkGray;

        public Brush MediumConfidence { get; set; } = Brushes.DarkGoldenrod;

        public Brush HighConfidence { get; set; } = Brushes.ForestGreen;
    }
}
