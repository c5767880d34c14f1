/*
 * Default width 380 and height 371, and the fixed name, for the server connection dialog.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.ServerConnectionDialog;

internal static class UiSettingsConstants
{
    public static class Defaults
    {
        public const int DialogWidth = 380;
        public const int DialogHeight = 371;
    }

    public static class Names
    {
        public const string Dialog = "ServerConnectionDialog";
    }
}
