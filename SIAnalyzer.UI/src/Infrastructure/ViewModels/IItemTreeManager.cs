namespace SIAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// What holds a tree of items of type T (the main view model hands itself out as the manager of the
/// class and net rows).
/// </summary>
public interface IItemTreeManager<T> where T : IItemTree
{
}
