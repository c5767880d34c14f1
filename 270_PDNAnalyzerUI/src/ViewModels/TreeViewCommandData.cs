/*
 * Bundles a NetworkViewModel with a WPF FrameworkElement so both can be passed as one object.
 */
using System.Windows;

namespace PDNAnalyzer.UI.ViewModels;

public class TreeViewCommandData
{
    public NetworkViewModel NetworkViewModel { get; set; }
    public FrameworkElement View { get; set; }
}
