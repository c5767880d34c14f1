/*
 * Default heights for the clone dialog: the minimum (324) is 20 below the default (344).
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.CloneDialog.Helpers;

internal static class UiConstants
{
    public static class Defaults
    {
        public const int DialogHeight = 344;
        public const int DialogMinHeight = 324;
        public const double ExpandedParameterEditorHeight = 160;
    }
}
