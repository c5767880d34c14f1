/*
 * Shows the application's dialogs (questions, warnings, errors, exception reports, progress,
 * variant selection and update offers) through forms built by the imported UI factory. Initialize
 * must run first: it records the host and looks up the hosting service. That service decides test
 * mode, the owner window, and whether error dialogs must be non-modal. ShowUiForm is the single
 * place that displays a form, modally or not, for both WinForms and WPF windows. ExceptionBarrier
 * runs caller code and routes any exception to logging, a report window or an error dialog. The
 * service also keeps per-window redraw suspension counters, and it can check for, offer and
 * download an installer update in the background.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Contracts.Extensions;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.ErrorReporting;
using Melnotro.Designer.Mechatronic.Properties;
using Melnotro.Designer.Mechatronic.UI;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;

using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace Melnotro.Designer.Mechatronic.Core
{
	[Export(typeof(IUiService))]
	internal class UiService : IUiService
	{
		[Import]
		private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

		[Import]
		private IUiFactory uiFactory;

		[Import(AllowDefault = true)]
		private IUiViewsFactory uiViewsFactory;

		[Import]
		private IComponentCompositionService componentCompositionService;

		[Import]
		private IErrorHandlingService errorHandlingService;

		[Import(AllowDefault = true)]
		private IAutoTestCommunicationService autoTestService;

		[Import]
		private IUpdateService updateService;

		[Import]
		private IAnalyticsService analyticsService;

		private HostingApplicationType hostApplication;

		private IHostingEnvironmentService hostingService;

		/// <summary>
		/// UiFactory's static composition service is set here, so factory-created forms can compose
		/// their parts once this has run. A failed hosting-service lookup is swallowed and leaves
		/// hostingService null. In that case InTestMode returns false and the null-conditional
		/// checks keep error dialogs modal.
		/// </summary>
		public void Initialize(HostingApplicationType hostApplication)
		{
			UiFactory.ComponentCompositionServiceInstance = componentCompositionService;

			this.hostApplication = hostApplication;
			try
			{
				hostingService = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(hostApplication, false);
			}
			catch
			{
				/* ignored */
			}
		}

		public bool? ShowQuestionUi(string message, string details)
		{
			return ShowQuestionUi(message, details, _ => { });
		}

		/// <summary>
		/// The Yes action is handed to the view model, which runs it. The result is read back from
		/// YesSelected rather than from the dialog result.
		/// </summary>
		public bool? ShowQuestionUi(string message, string details, Action<bool> action)
		{
			QuestionVM questionViewModel = new QuestionVM
			{
				Message = message,
				Details = details,
				Caption = PlatformStrings.ProductName,
				YesAction = action
			};

			object window = (uiFactory as UiFactory).CreateUiForm(UiFormType.Question, questionViewModel);
			// The "== false" check forces non-modal display only when a hosting service exists and
			// explicitly disallows modal error dialogs. A null service gives null, which is not
			// false, so the dialog shows modally.
			ShowUiForm(window, hostingService?.AllowsModalErrorDialogs == false);

			return questionViewModel.YesSelected;
		}

		/// <summary>
		/// With includeLoggedIssues false, only the given message is shown. Otherwise the caller's
		/// message comes first, when it is non-empty, followed by every warning and error currently
		/// held by the error handling service.
		/// </summary>
		public void ShowDefaultErrorUi(string message, string details, bool includeLoggedIssues = true)
		{
			if (!includeLoggedIssues)
			{
				ShowErrorMessage(message, details);
				return;
			}

			List<IssueDescriptorVM> issues = new List<IssueDescriptorVM>();

			if (!string.IsNullOrEmpty(message))
			{
				IssueDescriptorVM mainIssue = new IssueDescriptorVM(new Contracts.Issues.IssueDescriptor { Level = LogEntry.Status.Error, Message = message })
				{
					Details = details
				};
				issues.Add(mainIssue);
			}

			foreach (LogEntry logEntry in errorHandlingService.WarningsAndErrors)
			{
				IssueDescriptorVM issue = new IssueDescriptorVM(new Contracts.Issues.IssueDescriptor { Level = logEntry.Level, Message = logEntry.Message })
				{
					Details = logEntry.Details
				};

				// Extra log details, the exception code and the exception text are appended to
				// Details, each separated by a tab.
				if (!string.IsNullOrEmpty(logEntry.Details))
				{
					issue.Details += "\tDetails: " + logEntry.Details;
				}

				if (logEntry.ExceptionCode != null)
				{
					issue.Details += "\tException code: " + (logEntry.ExceptionCode.Value).ToString();
				}

				if (!string.IsNullOrEmpty(logEntry.ExceptionString))
				{
					issue.Details += "\tException message: " + logEntry.ExceptionString;
				}

				issues.Add(issue);
			}

			// The caption starts with "Error - " if any collected issue is an error. Otherwise it
			// starts with "Warning - ".
			object errorMessageWindow = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorInformation,
				new ErrorMessageVM(issues)
				{
					ProductInfo = errorHandlingService.ProductInformation,
					Caption = (issues.Any(i => i.IsError) ? "Error - " : "Warning - ") + PlatformStrings.ProductName
			});

			ShowUiForm(errorMessageWindow, hostingService?.AllowsModalErrorDialogs == false);
		}

		/// <summary>
		/// This overload shows the caller's issues without reading the log. The caption becomes
		/// "Error - …" when any issue has Error or Fatal level, for example one warning plus one
		/// fatal entry.
		/// </summary>
		public void ShowDefaultErrorUi(IEnumerable<Contracts.Issues.IssueDescriptor> issues)
		{
			object errorMessageWindow = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorInformation,
				new ErrorMessageVM(issues.Select(i => new IssueDescriptorVM(i)).ToList())
				{
					ProductInfo = errorHandlingService.ProductInformation,
					Caption = (issues.Any(i => i.Level == LogEntry.Status.Error || i.Level == LogEntry.Status.eLevel_Fatal) ? "Error - " : "Warning - ") + PlatformStrings.ProductName
				});

			ShowUiForm(errorMessageWindow, hostingService?.AllowsModalErrorDialogs == false);
		}

		/// <summary>
		/// Wraps a plain action as a function returning true, so success gives true and any caught
		/// exception gives false.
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
		/// In test mode the action runs unguarded and exceptions propagate to the caller. Otherwise
		/// any exception makes this method return false, and the branch order decides how it is
		/// reported. An enabled auto-test service only logs it. On the Aca host, anything except an
		/// InformationMessageException opens the exception report window, whatever allowModalErrors
		/// says. Next, allowModalErrors shows the default error dialog. In all remaining cases the
		/// exception is only logged.
		/// </summary>
		public bool ExceptionBarrier(Func<bool> action, bool allowModalErrors = true)
		{
			if (InTestMode())
			{
				return action();
			}

			try
			{
				return action();
			}
			catch (Exception e)
			{
				if (autoTestService != null && autoTestService.IsEnabled())
				{
					// InformationMessageException is logged by its message alone, with no
					// exception object attached.
					errorHandlingService.LogError(e.Message, e is InformationMessageException ? null : e);
				}
				// NOTE:
				// Offer at least an 'Exception Window' for user to report exceptions 
				// and see exception's stack trace along with the log information
				else if (!(e is InformationMessageException)
					&& hostingService?.HostApp == HostingApplicationType.Aca)
				{
					string report = ReportBuilder.GetReportText(e, analyticsService, out string reportId);

					ExceptionReportVM vm = new ExceptionReportVM
					{
						UserEmail = analyticsService.UserEmail,
						UserName = analyticsService.UserName,
						ReportDetails = report,
						Exception = e,
						ProductInformation = errorHandlingService.ProductInformation,
						ReportId = reportId
					};

					object window = (uiFactory as UiFactory).CreateUiForm(UiFormType.ExceptionReport, vm);
					ShowUiForm(window, hostingService?.AllowsModalErrorDialogs == false);
					// The log is cleared after the window is shown, so these entries do not
					// reappear in the next error dialog.
					errorHandlingService.ClearLog();
				}
				else if (allowModalErrors)
				{
					ShowDefaultErrorUi(e.Message, e.ToString());
					// The default error dialog also lists logged issues, so the log is cleared to
					// avoid repeating them later.
					errorHandlingService.ClearLog();
				}
				else
				{
					errorHandlingService.LogError(e.Message, e is InformationMessageException ? null : e);
				}
			}

			// abort
			return false;
		}

		public event EventHandler<ProgressVM> ProgressBegin;
		public event EventHandler<ProgressVM> ProgressEnd;

		[DllImport("user32.dll")]
		static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);
		private const int WMSETREDRAW = 11;

		/// <summary>
		/// Holds the nesting depth of SuspendWindowPainting per window handle. A missing handle
		/// counts as zero.
		/// </summary>
		private Dictionary<IntPtr, int> windowPaintingSuspensionCounters = new Dictionary<IntPtr, int>();

		private int GetWindowPaintingSuspensionCount(IntPtr handle)
		{
			int suspensionCounter;
			if (windowPaintingSuspensionCounters.TryGetValue(handle, out suspensionCounter))
				return suspensionCounter;

			return 0;
		}

		/// <summary>
		/// The dialog always shows modally here, and the answer is read from the view model's
		/// ActionSelected. A null answer means nothing was chosen.
		/// </summary>
		public ComponentsAmountQuestionResult? ShowComponentsAmountQuestionUi(int currentComponentsAmount)
		{
			var vm = new ComponentsAmountQuestionVM { CurrentComponentsAmount = currentComponentsAmount };

			object window = (uiFactory as UiFactory).CreateUiForm(UiFormType.ComponentsAmountQuestion, vm);
			ShowUiForm(window, false);
			return vm.ActionSelected;
		}


		/// <summary>
		/// Only the first suspension sends WM_SETREDRAW with false, and nested calls just raise the
		/// count. For example, two suspends leave the count at 2 with one message sent.
		/// </summary>
		public void SuspendWindowPainting(IntPtr handle)
		{
			int suspensionCounter = GetWindowPaintingSuspensionCount(handle);

			if (suspensionCounter == 0)
			{
				SendMessage(handle, WMSETREDRAW, false, 0);
			}

			suspensionCounter++;
			windowPaintingSuspensionCounters[handle] = suspensionCounter;
		}

		/// <summary>
		/// Redraw is turned back on only when the count drops from 1 to 0. Continuing the example,
		/// the first resume leaves the count at 1 and sends nothing, and the second sends true. A
		/// resume at zero is ignored.
		/// </summary>
		public void ResumeWindowPainting(IntPtr handle)
		{
			int suspensionCounter = GetWindowPaintingSuspensionCount(handle);

			if (suspensionCounter == 0)
				return;

			suspensionCounter--;

			if (suspensionCounter == 0)
			{
				SendMessage(handle, WMSETREDRAW, true, 0);
			}

			windowPaintingSuspensionCounters[handle] = suspensionCounter;
		}
		

		/// <summary>
		/// If the factory returns no form for this type, a WinForms message box titled with the
		/// product name is shown instead.
		/// </summary>
		public void ShowWarning(string warning, string caption)
		{
			object window = (uiFactory as UiFactory).CreateUiForm(UiFormType.Warning,
				new WarningMessageVM() { Message = warning, Caption = caption });
			if (window != null)
			{
				ShowUiForm(window);
			}
			else
			{
				MessageBox.Show(warning, PlatformStrings.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		public void ShowErrorMessage(string message, string details)
		{
			List<IssueDescriptorVM> issues = new List<IssueDescriptorVM>
			{
				new IssueDescriptorVM( new Contracts.Issues.IssueDescriptor { Level = LogEntry.Status.Error, Message = message })
				{
					Details = details
				}
			};

			object errorMessageWindow = (uiFactory as UiFactory).CreateUiForm(UiFormType.ErrorInformation,
				new ErrorMessageVM(issues)
				{
					ProductInfo = errorHandlingService.ProductInformation,
					Caption = "Error - " + PlatformStrings.ProductName
				});

			ShowUiForm(errorMessageWindow, hostingService?.AllowsModalErrorDialogs == false);
		}


		/// <summary>
		/// The returned flag is the view model's ModalResultOK. selectedVariant is filled only when
		/// that flag is true, and is null otherwise.
		/// </summary>
		public bool ShowSelectVariantDialog(BoardVariants variants, string preselectedVariantUniqueId, out BoardVariant selectedVariant, bool currentVariantNotValid = false)
		{
			var viewModel = new SelectVariantVM(variants, preselectedVariantUniqueId, currentVariantNotValid);

			var hidden = ShowModalForm(UiFormType.SelectVariant, viewModel);
			selectedVariant = hidden ? viewModel.SelectedVariant.Variant : null;
			return hidden;
		}

		/// <summary>
		/// If the created form is not a WPF Window, the call falls back to ShowProgress, which
		/// creates the form again. ShowProgress then either shows that form or runs the operation
		/// inline.
		/// </summary>
		public void ShowProgressCombined(object viewModel)
		{
			object formObj = (uiFactory as UiFactory).CreateUiForm(UiFormType.Progress, viewModel);
			var form = formObj as System.Windows.Window;
			if (form == null)
			{
				ShowProgress(viewModel, false);
				return;
			}
			
			var progressViewModel = viewModel as ProgressVM;
			ProgressBegin?.Invoke(this, progressViewModel);

			// The handler removes itself, so ProgressEnd fires exactly once per shown window. It
			// fires on close, pairing with the ProgressBegin raised before the window was shown.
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
		/// With no form (creation skipped, or the factory returned null), the operation runs
		/// synchronously on the calling thread. ProgressEnd is raised in finally, so it fires even
		/// when ProgressBegin, the operation or FinishProgress throws. A view model that is not a
		/// ProgressVM just raises both events with null.
		/// </summary>
		public void ShowProgress(object viewModel, bool skipFormCreation = false)
		{
			object progressForm = null;

			if (!skipFormCreation)
			{
				progressForm = (uiFactory as UiFactory).CreateUiForm(UiFormType.Progress, viewModel);
			}

			if (progressForm == null)
			{
				ProgressVM progressViewModel = viewModel as ProgressVM;
				try
				{
					ProgressBegin?.Invoke(this, progressViewModel);
					progressViewModel?.OperationAction();
					progressViewModel?.ProgressData.FinishProgress();
				}
				finally
				{
					ProgressEnd?.Invoke(this, progressViewModel);
				}

				return;
			}

			ShowUiForm(progressForm);
		}

		/// <summary>
		/// Success is judged by the view model's ModalResultOK, not by the window's dialog result.
		/// </summary>
		public bool ShowModalForm(UiFormType formType, IAbstractVM viewModel)
		{
			object progressForm = (uiFactory as UiFactory).CreateUiForm(formType, viewModel);
			ShowUiForm(progressForm);
			return viewModel.ModalResultOK();
		}

		/// <summary>
		/// Returns the result of UiForm.ShowDialog, null otherwise
		/// </summary>
		private bool? ShowUiForm(object form)
		{
			return ShowUiForm(form, false);
		}

		/// <summary>
		/// A null form gives null. A modal WinForms form is owned by the host's top window when
		/// that handle is non-zero. Its DialogResult maps Yes to true and No to false, and every
		/// other result to null. A modal WPF window returns its ShowDialog result. If that call
		/// throws, the failure is logged and null is returned. Non-modal display always returns
		/// null.
		/// </summary>
		private bool? ShowUiForm(object form, bool forceNonModal)
		{
			if (form == null)
				return null;

			if (form is Form windowsForm)
			{
				if (!forceNonModal)
				{
					var result = windowsForm.ShowDialog(
						(hostingService?.GetTopWindowHandle() ?? IntPtr.Zero) != IntPtr.Zero
							? new WindowWrapper(hostingService.GetTopWindowHandle())
							: null);

					switch (result)
					{
						case System.Windows.Forms.DialogResult.Yes:
							return true;

						case System.Windows.Forms.DialogResult.No:
							return false;
					}

					return null;
				}
				
				windowsForm.Show(hostingService.GetTopWindowHandle() != IntPtr.Zero
					? new WindowWrapper(hostingService.GetTopWindowHandle())
					: null);
			}
			else if (form is System.Windows.Window window)
			{
				if (!forceNonModal)
				{
					try
					{
						return window.ShowDialog();
					}
					catch (Exception e)
					{
						errorHandlingService.Logger.Error($"Failed to show {window} window due to {e.Message}");
					}
				}
				else
				{
					window.Show();
				}
			}

			return null;
		}

		#region Updates

		public Task<string> DownloadUpdateWithUI(ref string versionToIgnoreUpdates)
		{
			var currentAssemblyVersion = GetType().Assembly.GetName().Version;
			Contracts.Updates.UpdatesDescriptor updatesDescription;
			UpdateAvailableVM viewModel;
			try
			{
				if (!updateService.IsEnabled)
				{
					errorHandlingService.Logger.Warn("Updates are disabled");
					return Task.FromResult("");
				}

				updatesDescription = updateService.GetUpdatesDescription();
				if (updatesDescription.Version == versionToIgnoreUpdates || new Version(updatesDescription.Version) <= currentAssemblyVersion)
				{
					errorHandlingService.Logger.Debug($"Update of {updatesDescription.Version} version is ignored");
					return Task.FromResult("");
				}
			}
			catch (Exception exception)
			{
				errorHandlingService.Logger.Error($"Failed to get update information due: {exception.Message}");
				// If the user answers yes to this question, the update service is disabled for
				// later calls.
				ShowQuestionUi(LocalizedStrings.UnableAcccessUpdateServer, exception.Message, (yes) =>
				{
					if (yes)
					{
						updateService.IsEnabled = false;
						errorHandlingService.Logger.Warn($"Updates were disabled");
					}
				});
				return Task.FromResult("");
			}

			viewModel = new UpdateAvailableVM()
			{
				NewVersion = updatesDescription.Version,
				CurrentVersion = currentAssemblyVersion.ToString()
			};

			(uiViewsFactory?.CreateUiDialogForm(UiFormType.UpdateAvailable, viewModel) as Window)?.ShowDialog();

			// Declining with DoNotShowForThisVersion writes the offered version back through the
			// ref parameter, so the next call skips that version.
			if (viewModel.ResultOK)
			{
				// The dispatcher is captured on the calling thread before the task starts. This
				// lets a download failure show its error dialog back on that thread.
				var uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
				return Task.Factory.StartNew(() =>
				{
					try
					{
						errorHandlingService.Logger.Trace("Downloading installer");
						// GetTempFileName creates a uniquely named file, which is deleted and
						// recreated as a directory under the same name to give a fresh download
						// folder.
						var downloadFolder = Path.GetTempFileName();
						if (File.Exists(downloadFolder))
						{
							File.Delete(downloadFolder);
						}

						if (!Directory.Exists(downloadFolder))
						{
							Directory.CreateDirectory(downloadFolder);
						}

						// Only the file-name part of the installer value is kept, and the
						// resulting path must sit directly inside the download folder. For
						// example, "a/setup.exe" becomes "setup.exe" inside it. A null installer
						// name gives the folder itself, whose parent directory does not match, so
						// InvalidDataException is thrown and reported as a download error.
						var location = Path.GetFullPath(Path.Combine(downloadFolder, Path.GetFileName(updatesDescription.Installer) ?? string.Empty));
						if (!string.Equals(Path.GetDirectoryName(location), Path.GetFullPath(downloadFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
						{
							throw new InvalidDataException($"Invalid installer name: {updatesDescription.Installer}");
						}

						updateService.DownloadFile(updatesDescription.Installer, location);
						errorHandlingService.Logger.Trace("Installer downloaded");
						return location;
					}
					catch (Exception exception)
					{
						uiDispatcher.Invoke(() => ShowErrorMessage(LocalizedStrings.UnableAcccessUpdateServer, exception.Message));
						return "";
					}
				});
			}
			else if (viewModel.DoNotShowForThisVersion)
			{
				versionToIgnoreUpdates = updatesDescription.Version;
			}

			return Task.FromResult("");
		}
		#endregion
	}
}
