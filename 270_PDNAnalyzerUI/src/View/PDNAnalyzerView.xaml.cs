/*
 * Loads the view's markup, then runs the graph control's initializer.
 */
using System.Windows.Controls;
using System.Windows;

namespace PDNAnalyzer.UI.View;

public partial class PDNAnalyzerView
{
    public PDNAnalyzerView()
    {
        InitializeComponent();
        WpfGraphControl.Initializer.InitializeComponent();
    }
}
