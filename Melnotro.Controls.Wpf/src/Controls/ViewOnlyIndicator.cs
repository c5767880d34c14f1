using System;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The bar a read-only document shows: a "View only" note and, when the caller can make the
    /// document editable, an Enable Editing button that calls back.
    /// </summary>
    public class ViewOnlyIndicator : Border
    {
        public ViewOnlyIndicator(Action enableEditingCallback)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(8, 4, 8, 4) };
            panel.Children.Add(new System.Windows.Controls.TextBlock { Text = "View only", VerticalAlignment = VerticalAlignment.Center });
            if (enableEditingCallback != null)
            {
                var enable = new System.Windows.Controls.Button { Content = "Enable Editing", Margin = new Thickness(8, 0, 0, 0) };
                enable.Click += (s, e) => enableEditingCallback();
                panel.Children.Add(enable);
            }
            Child = panel;
        }
    }
}
