/*
 * Holds shared display text, such as the message shown when managed data is unavailable offline.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class Constants
{
    public const string ManagedOfflineText = "Data is not available in offline mode";
}
