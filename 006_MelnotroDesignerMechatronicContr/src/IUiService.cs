/*
 * Contract for the dialogs the application shows: errors, warnings, yes/no questions, progress,
 * modal forms, variant selection and update download. Initialize receives the hosting application
 * type, and the documented modality of the dialogs depends on the IDE environment.
 * ExceptionBarrier runs an action and shows an error UI if it throws, returning a bool. This lets
 * command handlers be wrapped without their own try blocks, and the Func overload also passes on
 * the action's result. Window painting is suspended and resumed by handle, so the two calls come
 * in pairs on the same handle.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.UI;

namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Service creates predefined UI dialogs.
/// Can be called from every thread.
/// These dialogs are modal or non modal, depending on the current IDE environment.
/// </summary>
public interface IUiService
{
    /// <summary>
    /// Initializes the service
    /// </summary>
    void Initialize(HostingApplicationType hostApplication);

    /// <summary>
    /// Executes an action and protects calling thread from exceptions. Displays an error UI if thrown.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="allowModalErrors"></param>
    /// <returns></returns>
    bool ExceptionBarrier(Action action, bool allowModalErrors = true);

    /// <summary>
    /// Executes an action and protects calling thread from exceptions. Displays an error UI if thrown.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="allowModalErrors"></param>
    /// <returns></returns>
    bool ExceptionBarrier(Func<bool> action, bool allowModalErrors = true);

    /// <summary>
    /// Shows exception in a simple Warning. The exception itself and the stack trace is displayed.
    /// </summary>
    /// <param name="message">Primary error message</param>
    /// <param name="details">If given is displayed as secondary message.</param>
    void ShowDefaultErrorUi(string message, string details, bool includeLoggedIssues = true);

    /// <summary>
    /// just show logged issues as list.
    /// </summary>
    /// <param name="issues">List of IssueDescriptors.</param>
    void ShowDefaultErrorUi(IEnumerable<IssueDescriptor> issues);

    /// <summary>
    /// Shows a question with yes/no answer.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="details"></param>
    /// <returns></returns>
    bool? ShowQuestionUi(string message, string? details);

    /// <summary>
    /// The nullable result is OpenSettings, BuildAnyway or null. This call matches the
    /// ComponentsAmountQuestion form type.
    /// </summary>
    ComponentsAmountQuestionResult? ShowComponentsAmountQuestionUi(int currentComponentsAmount);

    /// <summary>
    /// Tell the UI engine to suspend window painting.
    /// </summary>
    /// <param name="handle"></param>
    void SuspendWindowPainting(nint handle);

    /// <summary>
    /// Tell the UI engine to resume window painting
    /// </summary>
    /// <param name="handle"></param>
    void ResumeWindowPainting(nint handle);

    /// <summary>
    /// Show a warning with title and custom message in a MessageBox.
    /// </summary>
    /// <param name="warning"></param>
    /// <param name="caption"></param>
    void ShowWarning(string warning, string caption);

    /// <summary>
    /// Show error message in a MessageBox.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="details"></param>
    void ShowErrorMessage(string message, string details);


    /// <summary>
    /// Call progress Ui core application code in case a progress Ui is triggered from an asynchrony process to avoid deadlock exceptions.
    /// </summary>
    /// <param name="viewModel"></param>
    void ShowProgress(object viewModel, bool skipFormCreation = false);

    /// <summary>
    /// Show combined progress in case a progress Ui is triggered from an asynchrony process and a different (managed and unmanaged) GUI framework is loaded.
    /// </summary>
    /// <param name="viewModel"></param>
    void ShowProgressCombined(object viewModel);

    /// <summary>
    /// Shows a modal form
    /// </summary>
    /// <param name="formType"></param>
    /// <param name="viewModel"></param>
    /// <returns></returns>
    bool ShowModalForm(UiFormType formType, IAbstractVM? viewModel);

    /// <summary>
    /// Downloads updated version or returns link and modifies versionToIgnoreUpdates
    /// </summary>
    /// <param name="versionToIgnoreUpdates">
    ///  updated in case versionToIgnoreUpdates is not empty 
    /// </param>
    /// <returns> 
    /// empty if 
    /// * Error during download
    /// * There is an installer. In this case we download it and start installation
    /// Link for full/core installer in (last resort) case there is no installer or downloaded
    /// </returns> 
    /// <remarks>
    /// Could be a problem in case this method is called in the core but the host app does not use the core wpf. 
    /// But in this scenario the core service does not work anyway.
    /// </remarks>
    Task<string?> DownloadUpdateWithUI(ref string versionToIgnoreUpdates);

    /// <summary>
    /// Returns a bool and hands back the chosen variant through selectedVariant, which may be null.
    /// preselectedVariantUniqueId may be null, meaning no preselection, and currentVariantNotValid
    /// defaults to false.
    /// </summary>
    bool ShowSelectVariantDialog(BoardVariants variants, string? preselectedVariantUniqueId, out BoardVariant? selectedVariant, bool currentVariantNotValid = false);

    /// <summary>
    /// ProgressBegin and ProgressEnd carry a nullable ProgressVM, so handlers must accept null
    /// arguments.
    /// </summary>
    event EventHandler<ProgressVM?> ProgressBegin;

    event EventHandler<ProgressVM?> ProgressEnd;
}
