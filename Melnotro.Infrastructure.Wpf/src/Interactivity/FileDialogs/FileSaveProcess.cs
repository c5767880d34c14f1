using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Microsoft.Win32;

namespace Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs
{
    /// <summary>
    /// Asks for a file to save to with the system's save-file dialog, set up from the context; the
    /// answer (Success, FileName, FilterIndex) goes back into the context.
    /// </summary>
    public class FileSaveProcess : InteractiveProcessBase<FileSaveContext>
    {
        public FileSaveProcess(FileSaveContext context, IDIContainer container)
            : base(context, container)
        {
        }

        public override void Run()
        {
            var dialog = new SaveFileDialog
            {
                AddExtension = Context.AddExtension,
                CreatePrompt = Context.CreatePrompt,
                OverwritePrompt = Context.OverwritePrompt
            };
            FileDialogSetup.Show(dialog, Context);
        }
    }
}
