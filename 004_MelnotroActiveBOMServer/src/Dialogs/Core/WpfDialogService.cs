/*
 * Shows real dialogs: the view model becomes the DataContext of a DialogWindow that is sized to
 * its content and shown modally, and task dialogs go to TaskDialog.Show.
 */
using static Melnotro.ActiveBOM.Server.Common.TaskDialog;
using Melnotro.BOM.Common.UI.Dialogs.Core;
using System.Windows;

namespace Melnotro.ActiveBOM.Server.Dialogs.Core
{
    using Options = Melnotro.ActiveBOM.Server.Common.TaskDialog.Options;

    public class WpfDialogService : IDialogService
    {
        public bool? ShowModalWindowFor(object viewModel)
        {
            var view = new DialogWindow
            {
                DataContext = viewModel
            };
            view.SizeToContent = SizeToContent.WidthAndHeight;
            return view.ShowDialog();
        }

        public SelectionOption ShowTaskDialog(Options options)
        {
            return Common.TaskDialog.Show(options);
        }
    }
}
