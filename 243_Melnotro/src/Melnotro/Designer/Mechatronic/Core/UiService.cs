/*
 * Builds dialog view models and asks the imported UiFactory for a form of the matching UiFormType,
 * then hands it to ShowUiForm, which shows WinForms or WPF windows modally or not. Initialize must
 * run first because it resolves the hosting-environment service; while that stays null, every
 * dialog is modal and test mode reads as off. ExceptionBarrier routes caught exceptions to the
 * license, report or error dialogs, or to the log, and clears the error log once a dialog has
 * shown it. The class also reference-counts window-painting suspension per handle and drives the
 * update download flow.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.UI;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using Composition = Melnotro.Designer.Mechatronic.Contracts.Composition;

namespace Melnotro.Designer.Mechatronic.Core
{
    /// <summary>
    /// Exported through MEF as IUiService, so the container fills the Import fields. Those marked
    /// AllowDefault may stay null, which is why uiViewsFactory and autoTestService are only reached
    /// through null-conditional calls.
    /// </summary>
    [Export(typeof(IUiService))]
    class UiService : IUiService
    {
        [Import] IApplicationSpecificServiceFactory applicationSpecificServiceFactory;
        [Import] private IUiFactory uiFactory;
        [Import(AllowDefault = true)] private IUiViewsFactory uiViewsFactory;
        [Import] private Composition.IComponentCompositionService componentCompositionService;
        [Import] private Contracts.IErrorHandlingService errorHandlingService;
        [Import(AllowDefault = true)] private Contracts.Server.IAutoTestCommunicationService autoTestService;
        [Import] Contracts.Server.IUpdateService updateService;
        [Import] IAnalyticsService analyticsService;
        [Import] IServerConnectionService serverConnectionService;
        /// <summary>
        /// Set by Initialize. hostingService also comes from Initialize and stays null if the
        /// factory throws. Each modal check reads hostingService?.AllowsModalErrorDialogs == false,
        /// which is false on null, so without the service dialogs stay modal.
        /// </summary>
        private HostingApplicationType hostApplication;
        IHostingEnvironmentService hostingService;

        /// <summary>
        /// Win32 WM_SETREDRAW: sent with wParam false, a window stops repainting; sent with true,
        /// it resumes.
        /// </summary>
        private const int WMSETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam,
                                          int lParam);

        /// <summary>
        /// Publishes the composition service to the UiFactory static property, then resolves the
        /// hosting service for hostApplication. Any failure is swallowed, so the service keeps
        /// working without a host.
        /// </summary>
        public void Initialize(HostingApplicationType hostApplication)
        {
            Melnotro.Designer.Mechatronic.UiFactory.ComponentCompositionServiceInstance =
                componentCompositionService;
            this.hostApplication = hostApplication;
            try
            {
                hostingService = applicationSpecificServiceFactory
                    .GetService<IHostingEnvironmentService>(hostApplication, false);
            }
            catch { }
        }

        public bool? ShowQuestionUi(string message, string details)
        {
            return ShowQuestionUi(message, details, _ => { });
        }

        /// <summary>
        /// Runs the question synchronously on the application's UI dispatcher so callers on other
        /// threads can ask. Dispatcher.Invoke blocks until the lambda has stored the answer, so
        /// result is set before it is returned.
        /// </summary>
        public bool? ShowQuestionUiWithDispatch(string message, string details, bool forceModal = false)
        {
            bool? result = false;
            Application.Current.Dispatcher.Invoke(() =>
            {
                result = ShowQuestionUi(message, details, _ => { }, forceModal);
            });
            return result;
        }

        /// <summary>
        /// The dialog is non-modal only when the host forbids modal error dialogs and forceModal is
        /// false. In that case ShowUiForm returns at once, so YesSelected is read before the user
        /// answers and the reply arrives only through action.
        /// </summary>
        public bool? ShowQuestionUi(string message, string details, Action<bool> action, bool forceModal = false)
        {
            var vm = new QuestionVM()
            {
                Message = message,
                Details = details,
                Caption = PlatformStrings.ProductName,
                YesAction = action,
            };

            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.QuestionDlg, vm);
            ShowUiForm(view, hostingService?.AllowsModalErrorDialogs == false && !forceModal);
            return vm.YesSelected;
        }

        /// <summary>
        /// forceModal defaults to true here, so the license dialog is modal unless a caller opts
        /// out. The on-premise flag is first copied from the live server connection into the view
        /// model.
        /// </summary>
        public void ShowUpgradeLicenseUi(LicenseVm licenseVm, bool forceModal = true)
        {
            licenseVm.IsOnPermiseServer = serverConnectionService.Connection.IsOnPermiseServer;
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.LicenseMessageDlg, licenseVm);
            ShowUiForm(view, hostingService?.AllowsModalErrorDialogs == false && !forceModal);
        }

        /// <summary>
        /// Builds one issue list: the given message as an Error entry when it is non-empty, then
        /// every logged warning and error from errorHandlingService. With includeLoggedIssues
        /// false, only the single error is shown, through ShowErrorMessage. The log is not cleared
        /// here.
        /// </summary>
        public void ShowDefaultErrorUi(string message, string details, bool includeLoggedIssues = true)
        {
            if (!includeLoggedIssues)
            {
                ShowErrorMessage(message, details);
                return;
            }
            var issues = new List<IssueDescriptorVM>();
            if (!string.IsNullOrEmpty(message))
                issues.Add(new IssueDescriptorVM(new Contracts.Issues.IssueDescriptor()
                {
                    Level = LogEntry.Status.Error,
                    Message = message,
                })
                { Details = details });

            foreach (var item in errorHandlingService.WarningsAndErrors)
            {
                var issue = new IssueDescriptorVM(new Contracts.Issues.IssueDescriptor
                {
                    Level = item.Level,
                    Message = item.Message,
                })
                {
                    Details = item.Details,
                    Url = item.Url,
                    UrlName = item.UrlName
                };
                // Optional parts are appended, each after a tab, so a logged item with exception
                // code 5 gains a tab plus "Exception code: 5" at the end of its details.
                if (!string.IsNullOrEmpty(item.Details))
                    issue.Details += "\tDetails: " + item.Details;
                if (item.ExceptionCode.HasValue)
                    issue.Details += "\tException code: " + item.ExceptionCode.Value;
                if (!string.IsNullOrEmpty(item.ExceptionString))
                    issue.Details += "\tException message: " + item.ExceptionString;
                issues.Add(issue);
            }

            // The caption reads Error when any entry is an error and Warning otherwise, so a list
            // of only logged warnings yields "Warning - " plus the product name.
            var vm = new ErrorMessageVM(issues)
            {
                ProductInfo = errorHandlingService.ProductInformation,
                Caption = (issues.Any(i => i.IsError) ? "Error - " : "Warning - ") + PlatformStrings.ProductName
            };
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorMsg, vm);
            ShowUiForm(view, hostingService?.AllowsModalErrorDialogs == false);
        }

        /// <summary>
        /// Shows the caller's issues without the logged ones; Error and Critical levels both choose
        /// the Error caption.
        /// </summary>
        public void ShowDefaultErrorUi(IEnumerable<Contracts.Issues.IssueDescriptor> issues)
        {
            var vm = new ErrorMessageVM(
                issues.Select(i => new IssueDescriptorVM(i)).ToList())
            {
                ProductInfo = errorHandlingService.ProductInformation,
                Caption = (issues.Any(i => i.Level == LogEntry.Status.Error || i.Level == LogEntry.Status.Critical) ? "Error - " : "Warning - ") +
                    PlatformStrings.ProductName
            };
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorMsg, vm);
            ShowUiForm(view, hostingService?.AllowsModalErrorDialogs == false);
        }

        /// <summary>
        /// Wraps the action so that it reports true on success; a caught exception makes it return
        /// false.
        /// </summary>
        public bool ExceptionBarrier(Action action, bool allowModalErrors = true)
        {
            return ExceptionBarrier(() =>
            {
                action();
                return true;
            }, allowModalErrors);
        }

        public bool InTestMode()
        {
            return hostingService?.InTestMode() ?? false;
        }

        /// <summary>
        /// In test mode the action runs unguarded and exceptions propagate. Otherwise any exception
        /// is caught and false is returned. Under automated tests it is only logged, and a license
        /// exception opens the upgrade dialog. Other non-informational exceptions under the
        /// Melnotro host open the exception report dialog. The rest show the default error dialog
        /// when modal errors are allowed, or are logged. InformationMessageException is always
        /// logged without its exception object.
        /// </summary>
        public bool ExceptionBarrier(Func<bool> action, bool allowModalErrors = true)
        {
            if (InTestMode())
                return action();
            try
            {
                return action();
            }
            catch (Exception e)
            {
                if (autoTestService?.IsEnabled() ?? false)
                {
                    errorHandlingService.LogError(e.Message, e is InformationMessageException ? null : (Exception)e);
                }
                else
                {
                    if (e is Contracts.Exceptions.AppLicenseException e1)
                    {
                        ShowUpgradeLicenseUi(e1.ToViewModel());
                        // Clearing after each dialog keeps these log entries from reappearing in
                        // the next error dialog built from the log.
                        errorHandlingService.ClearLog();
                    }
                    else if (!(e is InformationMessageException) && hostingService?.HostApp == HostingApplicationType.Melnotro)
                    {
                        // The report text and report id from ReportBuilder go into the view model
                        // with the user's name and email from analytics.
                        var reportText = ErrorReporting.ReportBuilder.GetReportText(e, analyticsService, out var reportId);
                        var reportVm = new ExceptionReportVM
                        {
                            UserEmail = analyticsService.UserEmail,
                            UserName = analyticsService.UserName,
                            ReportDetails = reportText,
                            Exception = e,
                            ProductInformation = errorHandlingService.ProductInformation,
                            ReportId = reportId,
                        };
                        var exceptionForm = (uiFactory as UiFactory).CreateUiForm(UiFormType.ExceptionReportDlg, reportVm);
                        ShowUiForm(exceptionForm, hostingService?.AllowsModalErrorDialogs == false);
                        errorHandlingService.ClearLog();
                    }
                    else if (allowModalErrors)
                    {
                        // This overload appends all logged warnings and errors to the exception
                        // message, which is why the log is cleared right after.
                        ShowDefaultErrorUi(e.Message, e.ToString());
                        errorHandlingService.ClearLog();
                    }
                    else
                    {
                        errorHandlingService.LogError(e.Message, e is InformationMessageException ? null : (Exception)e);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Raised around progress operations: by ShowProgressCombined when its window opens and
        /// closes, and by ShowProgress around an inline run.
        /// </summary>
        public event EventHandler<ProgressVM> ProgressBegin;
        public event EventHandler<ProgressVM> ProgressEnd;

        /// <summary>
        /// A handle with no entry counts as zero suspensions.
        /// </summary>
        private int GetWindowPaintingSuspensionCount(IntPtr handle)
        {
            int counter;
            if (windowPaintingSuspensionCounters.TryGetValue(handle, out counter))
                return counter;
            return 0;
        }

        /// <summary>
        /// Always modal; the chosen action is read from the view model after the dialog closes.
        /// </summary>
        public ComponentsAmountQuestionResult? ShowComponentsAmountQuestionUi(int currentComponentsAmount)
        {
            var vm = new ComponentsAmountQuestionVM()
            {
                CurrentComponentsAmount = currentComponentsAmount
            };
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.ComponentsAmountDlg, vm);
            ShowUiForm(view, false);
            return vm.ActionSelected;
        }

        /// <summary>
        /// Counted per handle, and only the first suspension sends WM_SETREDRAW false. Suspending
        /// twice sends one message and leaves the count at 2. The first resume drops it to 1 and
        /// sends nothing; the second drops it to 0 and turns redrawing back on.
        /// </summary>
        public void SuspendWindowPainting(IntPtr handle)
        {
            int suspensionCounter = GetWindowPaintingSuspensionCount(handle);
            if (suspensionCounter == 0)
            {
                SendMessage(handle, WMSETREDRAW, false, 0);
            }
            ++suspensionCounter;
            windowPaintingSuspensionCounters[handle] = suspensionCounter;
        }

        /// <summary>
        /// A resume with no pending suspension returns without sending anything, so extra resumes
        /// cannot push the count below zero. Entries stay at 0 instead of being removed.
        /// </summary>
        public void ResumeWindowPainting(IntPtr handle)
        {
            int suspensionCounter = GetWindowPaintingSuspensionCount(handle);
            if (suspensionCounter == 0)
                return;
            --suspensionCounter;
            if (suspensionCounter == 0)
            {
                SendMessage(handle, WMSETREDRAW, true, 0);
            }
            windowPaintingSuspensionCounters[handle] = suspensionCounter;
        }

        /// <summary>
        /// When the factory returns no view, falls back to a WinForms message box titled with the
        /// product name.
        /// </summary>
        public void ShowWarning(string warning, string caption)
        {
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.WarningMessageDialog,
                 new WarningMessageVM { Message = warning, Caption = caption });
            if (view != null)
                ShowUiForm(view);
            else
                System.Windows.Forms.MessageBox.Show(warning, Contracts.PlatformStrings.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows exactly one error issue, without the logged warnings and errors.
        /// </summary>
        public void ShowErrorMessage(string message, string details)
        {
            var issue = new Contracts.Issues.IssueDescriptor()
            {
                Level = Contracts.LogEntry.Status.Error,
                Message = message,
            };
            var issues = new List<IssueDescriptorVM>()
            {
                new IssueDescriptorVM(issue)
                {Details = details}
            };

            var vm = new ErrorMessageVM(issues)
            {
                ProductInfo = errorHandlingService.ProductInformation,
                Caption = "Error - " + PlatformStrings.ProductName
            };
            var view = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorMsg, vm);
            ShowUiForm(view, hostingService?.AllowsModalErrorDialogs == false);
        }

        /// <summary>
        /// selectedVariant is null unless the modal dialog ended with OK.
        /// </summary>
        public bool ShowSelectVariantDialog(BoardVariants variants, string preselectedVariantUniqueId, out BoardVariant selectedVariant, bool currentVariantNotValid = false)
        {
            var vm = new SelectVariantVM(variants, preselectedVariantUniqueId, currentVariantNotValid);
            var result = ShowModalForm(UiFormType.SelectVariant, vm);
            selectedVariant = result ? vm.SelectedVariant.Variant : null;
            return result;
        }

        /// <summary>
        /// Events fire only when the factory yields a WPF Window: ProgressBegin before the window
        /// is shown and ProgressEnd once it closes. onClosed is declared as null first so the
        /// lambda can detach itself, which keeps ProgressEnd to a single call per window. Anything
        /// else falls back to ShowProgress.
        /// </summary>
        public void ShowProgressCombined(object viewModel)
        {
            var form = (uiFactory as UiFactory).CreateUiForm(UiFormType.ProgressDlg, viewModel) as Window;
            if (form == null)
            {
                ShowProgress(viewModel, false);
                return;
            }
            var progressViewModel = viewModel as ProgressVM;
            ProgressBegin?.Invoke(this, progressViewModel);
            EventHandler onClosed = null;
            onClosed = (sender, e) =>
            {
                ProgressEnd?.Invoke(this, progressViewModel);
                form.Closed -= onClosed;
            };
            form.Closed += onClosed;
            ShowUiForm(form);
        }

        /// <summary>
        /// Without a form, the operation runs synchronously on the calling thread. ProgressEnd sits
        /// in finally so it fires even if OperationAction throws, and the exception still reaches
        /// the caller.
        /// </summary>
        public void ShowProgress(object viewModel, bool skipFormCreation = false)
        {
            object form = null;
            if (!skipFormCreation)
                form = (uiFactory as UiFactory).CreateUiForm(UiFormType.ProgressDlg, viewModel);
            if (form == null)
            {
                var progressViewModel = viewModel as ProgressVM;
                try
                {
                    ProgressBegin?.Invoke(this, progressViewModel);
                    progressViewModel?.OperationAction?.Invoke();
                    progressViewModel?.ProgressData.FinishProgress();
                }
                finally
                {
                    ProgressEnd?.Invoke(this, progressViewModel);
                }
                return;
            }
            ShowUiForm(form);
        }

        /// <summary>
        /// View models that implement IWithIUiService receive this service before their form is
        /// created. The form is shown modally, and the result comes from the view model, not from
        /// the dialog's return value.
        /// </summary>
        public bool ShowModalForm(UiFormType formType, IAbstractVM viewModel)
        {
            if (viewModel is IWithIUiService)
                (viewModel as IWithIUiService).IUiService = this;
            var form = (uiFactory as UiFactory).CreateUiForm(formType, viewModel);
            ShowUiForm(form);
            return viewModel.ModalResultOK();
        }

        bool? ShowUiForm(object form)
        {
            return ShowUiForm(form, false);
        }

        /// <summary>
        /// Returns null for a missing form and for any non-modal show. A modal WinForms form is
        /// owned by the host's top window when that handle is non-zero, and its result maps Yes to
        /// true, No to false and anything else to null. A modal WPF window returns ShowDialog's
        /// value; a failure there is logged and yields null.
        /// </summary>
        bool? ShowUiForm(object form, bool forceNonModal)
        {
            if (form == null)
                return null;

            if (form is System.Windows.Forms.Form windowsForm)
            {
                if (!forceNonModal)
                {
                    var result = windowsForm.ShowDialog((hostingService?.GetTopWindowHandle() ?? IntPtr.Zero) == IntPtr.Zero ? null :
                        new WindowWrapper(hostingService.GetTopWindowHandle()));
                    return result == System.Windows.Forms.DialogResult.Yes ? true :
                        result == System.Windows.Forms.DialogResult.No ? (bool?)false : null;
                }
                else
                    windowsForm.Show(hostingService.GetTopWindowHandle() == IntPtr.Zero ? null :
                        new WindowWrapper(hostingService.GetTopWindowHandle()));
            }
            else if (form is System.Windows.Window wpfWindow)
            {
                if (!forceNonModal)
                {
                    try
                    {
                        return wpfWindow.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        errorHandlingService.Logger.Error($"Failed to show {wpfWindow} window due to {ex.Message}");
                    }
                }
                else
                    wpfWindow.Show();
            }

            return null;
        }

        public Task<string> DownloadUpdateWithUI(ref string versionToIgnoreUpdates)
        {
            var assemblyVersion = typeof(Contracts.Server.IUpdateService).Assembly.GetName().Version;
            Contracts.Updates.UpdatesDescriptor updatesDescription;
            try
            {
                if (!updateService.IsEnabled)
                {
                    errorHandlingService.Logger.Warn("Updates are disabled");
                    return Task.FromResult("");
                }
                updatesDescription = updateService.GetUpdatesDescription();
                if (updatesDescription.Version == versionToIgnoreUpdates || new Version(updatesDescription.Version) <= assemblyVersion)
                {
                    errorHandlingService.Logger.Debug("Update of " + updatesDescription.Version + " version is ignored");
                    return Task.FromResult("");
                }
            }
            catch (Exception ex)
            {
                errorHandlingService.Logger.Error("Failed to get update information due: " + ex.Message);
                ShowQuestionUi(Properties.LocalizedStrings.UnableAcccessUpdateServer, ex.Message, yes =>
                {
                    if (yes)
                    {
                        updateService.IsEnabled = false;
                        errorHandlingService.Logger.Warn("Updates were disabled");
                    }
                });
                return Task.FromResult("");
            }

            var updateVm = new UpdateAvailableVM()
            {
                NewVersion = updatesDescription.Version,
                CurrentVersion = assemblyVersion.ToString()
            };
            // The update dialog is shown modally, and its outcome is read back from updateVm.
            var form = uiViewsFactory?.CreateUiDialogForm(Contracts.UiFormType.UpdateAvailableDlg, updateVm);
            (form as Window)?.ShowDialog();

            if (updateVm.ResultOK)
            {
                // Captured on the calling thread so the background download can show its error
                // dialog on that dispatcher.
                var uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                return Task.Factory.StartNew(() =>
                {
                    try
                    {
                        errorHandlingService.Logger.Trace("Downloading installer");
                        // GetTempFileName creates a uniquely named file. Deleting it and creating
                        // a directory at the same path gives a fresh folder for the download.
                        var localFile = System.IO.Path.GetTempFileName();
                        if (System.IO.File.Exists(localFile))
                            System.IO.File.Delete(localFile);
                        if (!System.IO.Directory.Exists(localFile))
                            System.IO.Directory.CreateDirectory(localFile);
                        var downloadFolder = System.IO.Path.GetFullPath(localFile)
                            .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                            + System.IO.Path.DirectorySeparatorChar;
                        // The installer name is resolved against the download folder and must
                        // still lie inside it. A name such as ..\setup.exe resolves outside and
                        // throws, and the catch turns that into an error dialog and an empty
                        // result.
                        var localPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(downloadFolder, updatesDescription.Installer));
                        if (!localPath.StartsWith(downloadFolder, StringComparison.OrdinalIgnoreCase))
                            throw new InvalidOperationException("Invalid installer name: " + updatesDescription.Installer);
                        updateService.DownloadFile(updatesDescription.Installer, localPath);
                        errorHandlingService.Logger.Trace("Installer downloaded");
                        return localPath;
                    }
                    catch (Exception ex)
                    {
                        uiDispatcher.Invoke(() => ShowErrorMessage(Properties.LocalizedStrings.UnableAcccessUpdateServer, ex.Message));
                        return "";
                    }
                });
            }

            // Reached only when the download was declined; the version goes back through the ref
            // parameter for the caller to keep.
            if (updateVm.DoNotShowForThisVersion)
                versionToIgnoreUpdates = updatesDescription.Version;
            return Task.FromResult("");
        }

        /// <summary>
        /// Suspension depth per window handle, used by SuspendWindowPainting and
        /// ResumeWindowPainting; created together with the instance.
        /// </summary>
        Dictionary<IntPtr, int> windowPaintingSuspensionCounters = new Dictionary<IntPtr, int>();
    }
}
