using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Microsoft.Win32;

namespace Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs
{
    /// <summary>
    /// What the open and save processes share: the dialog takes the context's common settings,
    /// shows (owned by the active window) and writes its answer back.
    /// </summary>
    internal static class FileDialogSetup
    {
        public static void Show(FileDialog dialog, FileDialogContext context)
        {
            dialog.Title = context.Title;
            dialog.InitialDirectory = context.InitialDirectory;
            dialog.FileName = context.FileName;
            dialog.Filter = context.Filter;
            if (context.FilterIndex > 0)
                dialog.FilterIndex = context.FilterIndex;
            dialog.DefaultExt = context.DefaultExt;
            dialog.ValidateNames = context.ValidateNames;
            dialog.DereferenceLinks = context.DereferenceLinks;

            context.Success = dialog.ShowDialog() == true;
            if (!context.Success)
                return;
            context.FileName = dialog.FileName;
            context.FilterIndex = dialog.FilterIndex;
        }
    }
}
