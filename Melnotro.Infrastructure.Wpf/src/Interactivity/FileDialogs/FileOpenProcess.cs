using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Microsoft.Win32;

namespace Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs
{
    /// <summary>
    /// Asks for a file to open with the system's open-file dialog, set up from the context; the
    /// answer (Success, FileName, FilterIndex) goes back into the context.
    /// </summary>
    public class FileOpenProcess : InteractiveProcessBase<FileOpenContext>
    {
        public FileOpenProcess(FileOpenContext context, IDIContainer container)
            : base(context, container)
        {
        }

        public override void Run()
        {
            var dialog = new OpenFileDialog
            {
                CheckFileExists = Context.CheckFileExists,
                CheckPathExists = Context.CheckPathExists,
                Multiselect = Context.Multiselect
            };
            FileDialogSetup.Show(dialog, Context);
        }
    }
}
