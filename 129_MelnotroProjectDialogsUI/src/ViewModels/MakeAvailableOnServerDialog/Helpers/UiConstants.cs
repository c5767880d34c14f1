/*
 * Default height 344 and minimum height 324 for the make-available-on-server dialog.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.MakeAvailableOnServerDialog.Helpers;

internal static class UiConstants
{
    public static class Defaults
    {
        public const int DialogHeight = 344;
        public const int DialogMinHeight = 324;
    }
}
