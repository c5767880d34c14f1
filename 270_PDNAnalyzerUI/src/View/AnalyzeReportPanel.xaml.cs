/*
 * Scrolls the report panel back to its top each time the panel becomes visible.
 */
using System.Windows;

namespace PDNAnalyzer.UI.View;

public partial class AnalyzeReportPanel
{
    public AnalyzeReportPanel()
    {
        InitializeComponent();

        IsVisibleChanged += OnIsVisibleChanged;
    }

    private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // NewValue is true only when the panel becomes visible, so hiding it leaves the scroll
        // positions as they are.
        if ((bool)e.NewValue)
        {
            ContentScrollViewer.ScrollToHome();
            SummaryScrollViewer.ScrollToHome();
        }
    }
}
