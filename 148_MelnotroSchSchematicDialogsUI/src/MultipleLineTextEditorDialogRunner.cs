/*
 * Edits a string in a modal multi-line text window. The view model, resolved once in the
 * constructor, is seeded with the title and the current text on each Run.
 */
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.MultipleLineTextEditor;
using Melnotro.Sch.SchematicDialogs.UI.Views.MultipleLineTextEditor;
using Autofac;

namespace Melnotro.Sch.SchematicDialogs.UI;

public class MultipleLineTextEditorDialogRunner
{
    private readonly MultipleLineTextEditorViewModel dialogViewModel;

    public MultipleLineTextEditorDialogRunner(
        IContainer container)
    {
        dialogViewModel = container.Resolve<MultipleLineTextEditorViewModel>();
    }

    public bool Run(
        string title,
        ref string text)
    {
        //Create a new Wpf form based on our wpf user controls
        dialogViewModel.Init(title, text);
        var dialog = new MultipleLineTextEditorDialog
        {
            SnapsToDevicePixels = true,
            DataContext = dialogViewModel
        };

        var result = dialog.ShowDialog();
        // Only an accepted dialog writes back to the ref parameter; otherwise the caller's text is
        // left unchanged.
        if (result == true)
        {
            text = dialogViewModel.Text;
        }

        return result == true;
    }
}
