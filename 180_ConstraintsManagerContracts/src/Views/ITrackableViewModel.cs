/*
 * Lets a view model say whether a named property supports tracking.
 */
namespace ConstraintsManager.Contracts.Views;

public interface ITrackableViewModel
{
    bool IsSupportTracking(string propertyName);
}
