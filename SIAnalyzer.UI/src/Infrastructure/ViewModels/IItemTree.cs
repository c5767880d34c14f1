using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// A row of the analyzer's trees (classes, nets, report and sync rows): its child rows, null or empty
/// for a leaf.
/// </summary>
public interface IItemTree
{
    ObservableCollectionEx<IItemTree> Items { get; }
}
