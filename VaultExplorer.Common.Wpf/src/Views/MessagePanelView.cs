using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VaultExplorer.Common.Wpf.Views
{
    /// <summary>
    /// The message an aspect shows in place of its content (retrieving, nothing to show ...): its view
    /// model's MessagePanelDisplayText in its MessagePanelFontSize, shown while MessagePanelIsVisible.
    /// </summary>
    public class MessagePanelView : UserControl
    {
        public MessagePanelView()
        {
            var text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap };
            text.SetBinding(TextBlock.TextProperty, new Binding("MessagePanelDisplayText"));
            text.SetBinding(TextBlock.FontSizeProperty, new Binding("MessagePanelFontSize") { FallbackValue = SystemFonts.MessageFontSize });
            SetBinding(VisibilityProperty, new Binding("MessagePanelIsVisible") { Converter = new BooleanToVisibilityConverter(), FallbackValue = Visibility.Collapsed });
            Content = text;
        }
    }
}
