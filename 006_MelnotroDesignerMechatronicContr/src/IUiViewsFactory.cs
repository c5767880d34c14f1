/*
 * Contract for producing panel and dialog views, holding the main window handle.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public interface IUiViewsFactory
{
    nint MainWindow { get; set; }
    object CreatePanelControl();
    object CreateUiDialogForm(UiFormType formType, object viewModel);

}
