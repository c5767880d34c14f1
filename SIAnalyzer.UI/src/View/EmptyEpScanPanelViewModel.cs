using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.View;

/// <summary>
/// What the board's scan panel shows while no analyzer document is open: a command that opens one.
/// </summary>
public class EmptyEpScanPanelViewModel
{
    public EmptyEpScanPanelViewModel(Action openDocument)
    {
        OpenDocumentCommand = new SimpleCommand(openDocument);
    }

    public ICommand OpenDocumentCommand { get; }
}
