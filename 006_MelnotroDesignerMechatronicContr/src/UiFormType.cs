/*
 * Kinds of UI forms passed to IUiFactory.CreateUiForm, IUiViewsFactory.CreateUiDialogForm and
 * IUiService.ShowModalForm. Values are implicit and start at 0.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public enum UiFormType
    {
        Warning,
        ErrorMessage,
        ServerLogin,
        SelectProject,
        CreateProject,
        Progress,
        SelectWorkspace,
        UpdateAvailable,
        ChooseProject,
        SelectVariant,
        Question,
        YesNoQuestion,
        ExceptionForm,
        SSOLogin,
        ComponentsAmountQuestion,
        ErrorInformation,
        ExceptionReport,
        VpmDialog,
    }
}
