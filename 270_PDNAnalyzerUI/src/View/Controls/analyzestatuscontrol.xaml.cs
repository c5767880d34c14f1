/*
 * Grid-based status control whose code-behind only loads its XAML markup and exposes one bindable
 * double, Value, for that markup or its users to display.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class AnalyzeStatusControl : Grid
    {
        public AnalyzeStatusControl()
        {
            InitializeComponent();
        }

        #region Dependency Properties

        /// <summary>
        /// Registered without metadata, so Value defaults to 0.0 and a change runs no callback.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(double),
                typeof(AnalyzeStatusControl));

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        #endregion
    }

}
