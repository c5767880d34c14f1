using System;
using System.Windows;
using Melnotro.Controls.Wpf.Documentation;

namespace Melnotro.Controls.Wpf.Extensions
{
    /// <summary>
    /// Gives a window or view its help topic: <see cref="ApplyTo"/> attaches the key to the element,
    /// where it is inherited by the element's children.
    /// </summary>
    public class HelpWindowDecorator
    {
        private static readonly DependencyProperty HelpKeyProperty =
            DependencyProperty.RegisterAttached("HelpKey", typeof(HelpKey), typeof(HelpWindowDecorator),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public HelpWindowDecorator(string serverName, string viewName = null, string topic = null)
            : this(new HelpKey(serverName, viewName, topic))
        {
        }

        public HelpWindowDecorator(HelpKey helpKey)
        {
            HelpKey = helpKey ?? throw new ArgumentNullException(nameof(helpKey));
        }

        public HelpKey HelpKey { get; }

        public void ApplyTo(FrameworkElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            element.SetValue(HelpKeyProperty, HelpKey);
        }
    }
}
