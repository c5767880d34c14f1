/*
 * A report view built on a Border whose code-behind only loads its XAML.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View;

public partial class FullReportView : Border
{
    public FullReportView()
    {
        InitializeComponent();
    }
}
