using System.Windows;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The edit box of a file name in a grid cell: its text as <see cref="TextValue"/> (bound both
    /// ways), its borders' corners and inner thickness, and the text box's submit on Enter.
    /// </summary>
    public class FileEditor : TextBox
    {
        public static readonly DependencyProperty TextValueProperty = DependencyProperty.Register(
            nameof(TextValue), typeof(string), typeof(FileEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((FileEditor)d).Text = (string)e.NewValue));

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(FileEditor));
        public static readonly DependencyProperty CornerRadiusInnerBorderProperty = DependencyProperty.Register(nameof(CornerRadiusInnerBorder), typeof(CornerRadius), typeof(FileEditor));
        public static readonly DependencyProperty CornerRadiusFocusedBorderProperty = DependencyProperty.Register(nameof(CornerRadiusFocusedBorder), typeof(CornerRadius), typeof(FileEditor));
        public static readonly DependencyProperty ThicknessInnerBorderProperty = DependencyProperty.Register(nameof(ThicknessInnerBorder), typeof(Thickness), typeof(FileEditor));

        public FileEditor()
        {
            TextChanged += (sender, e) =>
            {
                if (TextValue != Text)
                    TextValue = Text;
            };
        }

        public string TextValue
        {
            get => (string)GetValue(TextValueProperty);
            set => SetValue(TextValueProperty, value);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public CornerRadius CornerRadiusInnerBorder
        {
            get => (CornerRadius)GetValue(CornerRadiusInnerBorderProperty);
            set => SetValue(CornerRadiusInnerBorderProperty, value);
        }

        public CornerRadius CornerRadiusFocusedBorder
        {
            get => (CornerRadius)GetValue(CornerRadiusFocusedBorderProperty);
            set => SetValue(CornerRadiusFocusedBorderProperty, value);
        }

        public Thickness ThicknessInnerBorder
        {
            get => (Thickness)GetValue(ThicknessInnerBorderProperty);
            set => SetValue(ThicknessInnerBorderProperty, value);
        }
    }
}
