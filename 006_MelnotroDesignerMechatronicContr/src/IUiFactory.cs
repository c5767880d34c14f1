/*
 * Contract for creating collaboration and dialog UI objects. Both methods return object, so
 * callers cast to their UI framework's type.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Service to create UI forms from a given authority.
/// </summary>
public interface IUiFactory
{
    /// <summary>
    /// Creates an UI form based on the given form type and data model.
    /// </summary>
    /// <param name="configuration"></param>
    /// <returns></returns>
    object CreateCollaborationUi(CollaborationUiConfiguration configuration);

    object CreateUiForm(UiFormType formType, object viewModel);
}
