/*
 * A ContentControl that acts as the container for one segment of the stacked chart. It holds the
 * segment's name, numeric Value, formatted Percent and fill Brush as dependency properties that
 * templates can bind to. The chart reads Value to size the segment and writes Percent back after
 * each positioning pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Melnotro.Altimade.UI.Controls.StackedChart
{
    public class StackedChartItem : ContentControl, ICloneable
    {
        #region Dependency properties

        public static readonly DependencyProperty ParameterNameProperty =
            DependencyProperty.Register(nameof(ParameterName), typeof(string), typeof(StackedChartItem), new PropertyMetadata("Name"));
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(nameof(Color), typeof(Brush), typeof(StackedChartItem), new PropertyMetadata(Brushes.Transparent));
        /// <summary>
        /// Starts as 0% and is overwritten by the chart's PositionItems, so it shows real data only
        /// after the item has been positioned.
        /// </summary>
        public static readonly DependencyProperty PercentProperty =
          DependencyProperty.Register(nameof(Percent), typeof(string), typeof(StackedChartItem), new PropertyMetadata("0%"));
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(StackedChartItem), new PropertyMetadata(0d));

        #endregion
        public string ParameterName
        {
            get => (string)GetValue(ParameterNameProperty);
            set => SetValue(ParameterNameProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
        public string Percent
        {
            get => (string)GetValue(PercentProperty);
            set => SetValue(PercentProperty, value);
        }

        public Brush Color
        {
            get => (Brush)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        #region ICloneable

        /// <summary>
        /// Copies only the four chart properties into a new item; Content, template and position
        /// are not carried over.
        /// </summary>
        public object Clone()
        {
            return new StackedChartItem
            {
                ParameterName = ParameterName,
                Value = Value,
                Percent = Percent,
                Color = Color
            };
        }

        #endregion
    }
}
