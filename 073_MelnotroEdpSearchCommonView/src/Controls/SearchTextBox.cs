using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    /// <summary>
    /// Defines a control with no code-side behaviour. The static constructor points its default
    /// style at its own type, so its look and layout come from that style. The only setting it adds
    /// is PopupContentTemplate, a DataTemplate for popup content that the style can use.
    /// </summary>
    public class SearchTextBox : Control
    {
        public static readonly DependencyProperty PopupContentTemplateProperty = DependencyProperty.Register(nameof(PopupContentTemplate),
                    typeof(DataTemplate), typeof(SearchTextBox), new PropertyMetadata(null));

        public DataTemplate PopupContentTemplate
        {
            get => (DataTemplate)GetValue(PopupContentTemplateProperty);
            set => SetValue(PopupContentTemplateProperty, value);
        }

        static SearchTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTextBox), new FrameworkPropertyMetadata(typeof(SearchTextBox)));
        }
    }
}
