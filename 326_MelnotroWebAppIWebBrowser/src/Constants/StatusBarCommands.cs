/*
 * Named status bar codes: the positive values 1 to 4 select a panel, and the negative values -1 to
 * -11 name operations such as push, pop, progress steps and begin and end markers for operations.
 */
namespace Melnotro.WebAppIWebBrowser.Constants
{
    public static class StatusBarCommands
    {
        public const int StatusBarPanel1 = 1;
        public const int StatusBarPanel2 = 2;
        public const int StatusBarPanel3 = 3;
        public const int StatusBarPanel4 = 4;

        public const int StatusBarSetDefault = -1;
        public const int StatusBarWindowCaption = -2;
        public const int StatusBarPush = -3;
        public const int StatusBarPop = -4;
        public const int StatusBarProgressBarStart = -5;
        public const int StatusBarProgressBarStop = -6;
        public const int StatusBarProgressBarStep = -7;
        public const int StatusBarComplexOpBegin = -8;
        public const int StatusBarComplexOpEnd = -9;
        public const int StatusBarUndeterminedOpBegin = -10;
        public const int StatusBarUndeterminedOpEnd = -11;
    }
}
