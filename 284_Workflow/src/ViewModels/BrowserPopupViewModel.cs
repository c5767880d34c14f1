/*
 * Drives a popup window that hosts an embedded browser for workflow designer pages and reports the
 * outcome through callbacks. NavigateTo hides the window, shows a wait cursor and starts loading
 * the page. LocationChange, raised by the browser, matches the path under the workflow server: it
 * either ends the flow with success, failure or cancel, or starts a 100 ms timer. While waiting,
 * each tick asks the page for its wanted height; once the page reports one after the first second,
 * the window is sized, owned by the host main window and shown. After two minutes without a size,
 * the wait fails. Closing the window only hides it and reports a cancel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using Melnotro.Controls.Wpf;
using Workflow.Log;
using Workflow.Properties;
using Workflow.Util;
using Workflow.Views;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Interop = System.Windows.Interop;
using Screen = System.Windows.Forms.Screen;

namespace Workflow.ViewModels
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class BrowserPopupViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Both limits are measured from lastNavigateTime: sizing is not tried before one second,
        /// and waiting fails after two minutes.
        /// </summary>
        private const int DelayInMS = 1000;
        private const int MaxWaitTimeInMs = 120000;
        private const string MelnotroDesignerParams = "MELNOTRO_DESIGNER_PARAMS";
        private const string PopupSize = "data-popup-size";
        private const string CursorType = "data-cursor-type";
        private const string UnknownValue = "unknown";

        /// <summary>
        /// Set when a success, failure or cancel result has been reported from a page, and cleared
        /// when a designer page starts loading. While it is set, AlreadyNavigated returns false, so
        /// the next navigation loads the page again.
        /// </summary>
        private bool closed;
        private DateTime lastNavigateTime = DateTime.Now;
        private string lastUrl = string.Empty;
        private string title = string.Empty;
        private System.Windows.Threading.DispatcherTimer timer;
        private BrowserWithMessageControlViewModel browserViewModel;
        private Cursor originalCursor;

        /// <summary>
        /// Starts as Idle. Every location change sets WaitingForPage, and a successful autosize
        /// sets HandlingCallbacks.
        /// </summary>
        private State state;

        private enum State
        {
            Idle,
            WaitingForPage,
            HandlingCallbacks,
        }

        public BrowserPopupViewModel()
        {
            // Remembers the cursor in effect when the popup is created, so it can be restored
            // after waiting.
            originalCursor = Cursor.Current;
            timer = new System.Windows.Threading.DispatcherTimer();
            // Polls every 100 ms. A DispatcherTimer ticks on the thread that created it, so Tick
            // handlers can touch the window directly.
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Tick += Timer_Tick;
        }

        public Action<string> OnSuccess { get; set; }

        public Action<string> OnFailure { get; set; }

        public Action<string> OnCancel { get; set; }

        public Action<Tuple<string,string>> OnSuccessWithExtraArg { get; set; }

        public BrowserWithMessageControlViewModel BrowserViewModel 
        { 
            get => browserViewModel;
            // Assigning the browser registers LocationChange for its navigation events; the value
            // must not be null.
            set
            {
                browserViewModel = value;
                browserViewModel.EventHandler?.SetOnLocationChange(new HTMLViewLocationChangeEvent(LocationChange));
            }
        }

        public BrowserPopupWindow ViewContent { get; set; }
        public WorkflowServerLiaison WorkflowServer { get; set; }

        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        private void LocationChange(string url)
        {
            Logger.Debug("Popup LocationChange {0}", url);

            Uri uri = new(url);

            string absoluteUri = uri.AbsolutePath;

            Dictionary<string,string> queryParameters = UriHelper.DecodeQueryParameters(uri);

            // Every location change resets the state to waiting, including the pages below that
            // end the flow.
            state = State.WaitingForPage;

            string? workflowServerUri = WorkflowServer.WorkflowAddress?.AbsolutePath;

            // Without a connected workflow address no page can be matched, so the popup closes and
            // reports a cancel.
            if (workflowServerUri is null)
            {
                HideAndDisableTimer();
                OnCancel?.Invoke(string.Empty);
                closed = true;
                return;
            }

            // For example, a server path "/wf" gives "/wf/v1.0/melnotroDesigner".
            string melnotroDesignerEntry = $"{workflowServerUri}/v1.0/melnotroDesigner";

            // Matching is exact and case-sensitive. For server path /wf, the path
            // /wf/v1.0/melnotroDesigner/success?msg=Done&processInstanceId=42 passes ("Done",
            // "42") to OnSuccessWithExtraArg. Without processInstanceId, only the message goes to
            // OnSuccess.
            if ($"{melnotroDesignerEntry}/success" == absoluteUri)
            {
                HideAndDisableTimer();
                var message = HttpUtility.UrlDecode(queryParameters["msg"]);
                if (queryParameters.ContainsKey("processInstanceId"))
                {
                    var processInstanceId = queryParameters["processInstanceId"];
                    OnSuccessWithExtraArg.Invoke(Tuple.Create(message, processInstanceId));
                }
                else
                {
                    OnSuccess?.Invoke(message);
                }
                closed = true;
            }
            else if ($"{melnotroDesignerEntry}/failure" == absoluteUri)
            {
                HideAndDisableTimer();
                OnFailure?.Invoke(HttpUtility.UrlDecode(queryParameters["msg"]));
                closed = true;
            }
            else if ($"{melnotroDesignerEntry}/cancel" == absoluteUri)
            {
                HideAndDisableTimer();
                OnCancel?.Invoke(string.Empty);
                closed = true;
            }
            else if (absoluteUri.StartsWith(melnotroDesignerEntry))
            {
                BrowserViewModel.BrowserVisible(true);
                timer.Start();
                closed = false;
            }
            else
            {
                // Pages outside the designer entry stop polling while the state stays
                // WaitingForPage; a later designer page starts the timer again.
                timer.Stop();
            }
        }

        private void HideAndDisableTimer()
        {
            ViewContent.Hide();
            timer.Stop();
            HideWaitIndicator();
        }

        /// <summary>
        /// Cancelling the close keeps the window alive so it can be shown again, and the user's
        /// close is reported as a cancel.
        /// </summary>
        public void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            ViewContent.Hide();
            HideWaitIndicator();
            timer.Stop();
            OnCancel?.Invoke(string.Empty);
        }

        public void EnsureIsVisible()
        {
            EnsureOwner();
            ViewContent.Show();
        }

        public void Hide()
        {
            ViewContent.Hide();
        }

        public void NavigateTo(string url)
        {
            Logger.Debug("Navigating to {0}", url);

            // Repeating the current task url while the popup is ready only shows the window again,
            // without reloading the page.
            if (AlreadyNavigated(url))
            {
                Logger.Debug("Already navigated to {0}, skipping.", url);
                EnsureIsVisible();
                return;
            }

            // This time anchors both the one-second delay and the two-minute limit checked in
            // DoWaitingForPage.
            lastNavigateTime = DateTime.Now;
            ViewContent.Hide();
            DisplayWaitIndicator();
            // The timer and any load in progress are stopped before the new page is requested, so
            // polling does not run against the previous page; LocationChange starts the timer
            // again.
            timer.Stop();
            BrowserViewModel.NavigatorView.Stop();
            lastUrl = url;
            BrowserViewModel.NavigateTo(url);
        }

        private bool AlreadyNavigated(string newUrl)
        {
            // All four conditions must hold: the same url, the timer stopped or the page already
            // shown, no result reported yet, and a task url. For example, a second call with the
            // same .../melnotroDesigner/task&... url after the popup was shown returns true.
            return newUrl == lastUrl
                   && (!timer.IsEnabled || state == State.HandlingCallbacks)
                   && !closed
                   && newUrl.Contains("/melnotroDesigner/task&");
        }

        /// <summary>
        /// The page reports its wanted height in attribute data-popup-size of element
        /// MELNOTRO_DESIGNER_PARAMS. A missing value or "unknown" means it is not ready yet.
        /// </summary>
        private bool AutosizeForm()
        {
            bool result = false;

            if (BrowserViewModel == null)
            {
                return result;
            }

            Logger.Trace("Inside AutosizeForm: calling GetElementAtributeValue");
            string? popupSize = BrowserViewModel.WebBrowser.GetElementAtributeValue(MelnotroDesignerParams, PopupSize);
            Logger.Trace("{0}.{1} = {2}", MelnotroDesignerParams, PopupSize, popupSize);
            if (popupSize is null || popupSize == UnknownValue)
            {
                return result;
            }
            if (double.TryParse(popupSize, out var newHeight))
            {
                Screen screen = Screen.FromHandle(new Interop.WindowInteropHelper(ViewContent).Handle);
                // Worked example on a 1080-pixel screen: a reported height of 600 gives min(980,
                // 750) = 750, and 1000 gives min(980, 1150) = 980. The (int) cast drops fractions,
                // so 600.7 counts as 600. If the window's bottom would pass the screen height, it
                // moves to the top.
                ViewContent.Height = Math.Min(screen.Bounds.Height - 100, (int)newHeight + 150);

                if (ViewContent.Top + ViewContent.Height > screen.Bounds.Height)
                {
                    ViewContent.Top = 0;
                }
                result = true;
            }

            // Resetting the attribute to unknown, even after a value that did not parse, means a
            // new report from the page is needed before the next resize.
            SetElementAttributeValue(MelnotroDesignerParams, PopupSize, UnknownValue);

            return result;
        }

        /// <summary>
        /// Errors from the browser call are logged instead of thrown, so callers such as the timer
        /// tick carry on.
        /// </summary>
        public void SetElementAttributeValue(string elementId, string attribute, string value)
        {
            try
            {
                Logger.Trace("before SetElementAttributeValue {0}[{1}={2}]",elementId,attribute,value);
                BrowserViewModel?.WebBrowser?.SetElementAttributeValue(elementId, attribute, value);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            finally
            {
                Logger.Trace("after SetElementAttributeValue {0}[{1}={2}]",elementId,attribute,value);
            }
        }

        public string LastUrl => lastUrl;

        /// <summary>
        /// Only WaitingForPage does work on each tick; a state outside the enum throws.
        /// </summary>
        private void Timer_Tick(object? sender, EventArgs e)
        {
            switch (state)
            {
                case State.Idle:
                    break;
                case State.WaitingForPage:
                    DoWaitingForPage();
                    break;
                case State.HandlingCallbacks:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }                        
        }

        private void DoWaitingForPage()
        {
            // Sizing is tried only after the first second; until then, and while the page reports
            // no size, each tick keeps the wait cursor. For example, at 1500 ms with a size
            // reported the window is shown. At 120001 ms with no size, the timer stops and the
            // timeout text goes to OnFailure.
            double elapsedInMS = DateTime.Now.Subtract(lastNavigateTime).TotalMilliseconds;
            if (elapsedInMS > DelayInMS && AutosizeForm())
            {
                HideWaitIndicator();
                EnsureOwner();
                ViewContent.Show();
                state = State.HandlingCallbacks;
            }
            else if (elapsedInMS > MaxWaitTimeInMs)
            {
                Logger.Info("Max wait time elapsed for url {0}", lastUrl);
                HideWaitIndicator();
                timer.Stop();
                OnFailure?.Invoke(Resources.Text_MaxWaitTimeElapsed);
            }
            else
            {
                // Passing false keeps the cursor saved at navigation, instead of saving again on
                // every tick.
                DisplayWaitIndicator(false);
            }
       
        }

        private void DoHandlingCallbacks()
        {
            string cursor = BrowserViewModel.WebBrowser.GetElementAtributeValue(MelnotroDesignerParams, CursorType);
            if (!string.IsNullOrEmpty(cursor))
            {
                if (cursor == "wait")
                {
                    Logger.Trace("Setting cursor to wait");
                    DisplayWaitIndicator();
                }
                else if (cursor == "default")
                {
                    Logger.Trace("Restoring default cursor");
                    HideWaitIndicator();
                    SetElementAttributeValue(MelnotroDesignerParams, CursorType, UnknownValue);
                }
            }
        }

        private void DisplayWaitIndicator(bool setOriginalCursor = true)
        {
            if (setOriginalCursor)
            {
                // If the wait cursor is already showing, Default is saved instead, so hiding the
                // indicator never restores the wait cursor.
                originalCursor = Cursor.Current != Cursors.WaitCursor ? Cursor.Current : Cursors.Default;
            }
            Cursor.Current = Cursors.WaitCursor;
        }

        private void HideWaitIndicator()
        {
            Cursor.Current = originalCursor;
        }

        private void EnsureOwner()
        {
            Interop.WindowInteropHelper helper = new(ViewContent);
            // EnsureHandle creates the native window before it is shown, so the host main window
            // can become its owner; an owned window stays above its owner.
            helper.EnsureHandle();
            helper.Owner = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
