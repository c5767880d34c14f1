/*
 * A static entry point for dialogs that sends each call to the substituted IDialogService when one
 * is set, and otherwise to a shared WPF-based instance.
 */
using static Melnotro.ActiveBOM.Server.Common.TaskDialog;

namespace Melnotro.ActiveBOM.Server.Dialogs.Core
{
    using Options = Melnotro.ActiveBOM.Server.Common.TaskDialog.Options;

    public static class DialogService
    {
        /// <summary>
        /// Created once when the class is first used, and never replaced.
        /// </summary>
        private static readonly WpfDialogService defaultInstance = new WpfDialogService();
        private static IDialogService substitutedInstance;

        public static IDialogService Instance { get => substitutedInstance ?? defaultInstance; }

        public static bool? ShowModalWindowFor(object viewModel)
        {
            return Instance.ShowModalWindowFor(viewModel);
        }

        public static SelectionOption ShowTaskDialog(Options options)
        {
            return Instance.ShowTaskDialog(options);
        }

        /// <summary>
        /// The substitution applies to every caller until ResetSubstitution restores the WPF
        /// default.
        /// </summary>
        public static void SubstituteWith(IDialogService service)
        {
            substitutedInstance = service;
        }

        public static void ResetSubstitution()
        {
            substitutedInstance = null;
        }
    }
}
