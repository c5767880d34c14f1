/*
 * Mirrors this text box's settings onto a second TextBox, the watermark brush box, which is stored
 * in a field when a routed event hands it over as its sender. Simple property values are copied by
 * reflection, either when that box arrives while this control is visible or, if it arrives while
 * hidden, on the first change to visible. After that, the size, enabled-state and visibility
 * handlers keep width, height and IsEnabled in step, and each does nothing until the box has been
 * set.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.Controls
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using Melnotro.Controls.Wpf;

    /// <summary>
    /// Text box with shadow border using TextBrush.
    /// </summary>
    /// <remarks>
    /// Default TextBox implements using of TextBrush for the text inside.
    /// Therefore when using FailureVisibility, we need to create one more TextBox instance with the same settings.
    /// But we don't need to use Failure highlighting.
    /// </remarks>
    public partial class WatermarkTextBox : TextBox
    {
        /// <summary>
        /// These names are skipped by CopyProperties: text and foreground stay the watermark box's
        /// own, and the size is set from ActualWidth and ActualHeight instead.
        /// </summary>
        private static readonly string[] IgnoredProperties = { "Text", "Foreground", "Width", "Height" };

        /// <summary>
        /// Identifies the <see cref="Watermark"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register("Watermark", typeof(string), typeof(WatermarkTextBox), new PropertyMetadata(""));

        private TextBox watermarkBrushTextBox;

        /// <summary>
        /// Set by CopyProperties so the visibility handler copies at most once;
        /// InitWatermarkBrushTextBox ignores it and copies again whenever it runs while visible.
        /// </summary>
        private bool watermarkBrushInitialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="WatermarkTextBox"/> class.
        /// </summary>
        public WatermarkTextBox()
        {
            this.InitializeComponent();
            this.SizeChanged += this.OnSizeChanged;
            this.IsEnabledChanged += this.OnIsEnabledChanged;
            this.IsVisibleChanged += this.OnIsVisibleChanged;
        }

        /// <summary>
        /// Gets or sets the text value for empty textBox.
        /// </summary>
        public string Watermark
        {
            get
            {
                return (string)this.GetValue(WatermarkProperty);
            }

            set
            {
                this.SetValue(WatermarkProperty, value);
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.watermarkBrushTextBox is null)
            {
                return;
            }

            if (e.WidthChanged)
            {
                this.watermarkBrushTextBox.Width = e.NewSize.Width;
            }

            if (e.HeightChanged)
            {
                this.watermarkBrushTextBox.Height = e.NewSize.Height;
            }
        }

        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.watermarkBrushTextBox is null)
            {
                return;
            }

            this.watermarkBrushTextBox.IsEnabled = (bool)e.NewValue;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.watermarkBrushTextBox is null)
            {
                return;
            }

            // Only a change to visible before the first copy triggers one; becoming hidden, or any
            // later visibility change, copies nothing.
            if (!this.watermarkBrushInitialized && (bool)e.NewValue)
            {
                this.CopyProperties();
            }
        }

        private void InitWatermarkBrushTextBox(object sender, RoutedEventArgs e)
        {
            // A sender that is not a TextBox leaves the field null, which turns every handler here
            // into a no-op.
            this.watermarkBrushTextBox = sender as TextBox;

            if (!this.IsVisible || this.watermarkBrushTextBox is null)
            {
                return;
            }

            this.CopyProperties();
        }

        private void CopyProperties()
        {
            var type = this.GetType();
            var properties = type.GetProperties();
            var targetProperties = this.watermarkBrushTextBox.GetType().GetProperties();

            for (int i = 0; i < targetProperties.Length; i++)
            {
                PropertyInfo dest = targetProperties[i];

                if (IgnoredProperties.Contains(dest.Name))
                {
                    continue;
                }

                // Properties are matched by name only; for each target property that has a setter
                // and a same-named property on this control, the value is read from this control.
                PropertyInfo src = properties.FirstOrDefault(x => x.Name == dest.Name);

                if (src != null && dest.SetMethod != null)
                {
                    var value = src.GetValue(this);

                    // Only IConvertible values, such as strings, numbers, booleans and enums, are
                    // converted to the target's type and copied; other values, including null, are
                    // skipped.
                    if (value is IConvertible)
                    {
                        dest.SetValue(this.watermarkBrushTextBox, Convert.ChangeType(value, dest.PropertyType), null);
                    }
                }
            }

            this.watermarkBrushTextBox.Width = this.ActualWidth;
            this.watermarkBrushTextBox.Height = this.ActualHeight;
            this.watermarkBrushInitialized = true;
        }
    }
}
