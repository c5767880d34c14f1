namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A panel's view model that names the view notification codes it handles, so its navigator
/// registers only those with the host (IViewWithNotificationFilter).
/// </summary>
public interface IFilterableNotificationHandlers
{
    int[] GetRegisteredViewNotificationCodes();
}
