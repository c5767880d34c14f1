/*
 * View model contract that reports active filtering and opens a filter manager when allowed.
 */
namespace ConstraintsManager.Contracts.Views;

public interface IFilterableViewModel
{
    bool IsFilteringActive { get; }
    string FilteringSummary { get; }
    
    bool CanOpenFilterManager();
    void OpenFilterManager();
}
