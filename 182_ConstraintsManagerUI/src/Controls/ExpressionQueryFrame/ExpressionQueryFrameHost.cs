/*
 * Embeds the PCB server's rule query-expression form in a WPF control and keeps the form's text in
 * step with the ExpressionQuery dependency property. When PcbBoard is set, the PCB module's
 * external rule host supplies a form for that board. The form is placed in an
 * ExternalFormComponent over a WinForms UserControl and then given the current ExpressionQuery and
 * IsReadOnly. Thread-local CBT and keyboard hooks follow focus and Enter/Escape. Committing text
 * validates it through Repository, then either stores it in ExpressionQuery and raises Submit, or
 * restores the form and raises CancelEdit. Unload, or Dispose, removes the hooks and detaches the
 * form.
 */
using DXP;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Controls;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.Repositories;
using System.Text;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Enums;
using Keys = System.Windows.Forms.Keys;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Forms.UserControl;
using Window = Melnotro.Controls.Wpf.Window;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace ConstraintsManager.UI.Controls.ExpressionQueryFrame
{
    public class ExpressionQueryFrameHost : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Bubbles up when Enter commits changed text that passed ValidateScopeExpression; pressing
        /// Enter on unchanged text raises nothing.
        /// </summary>
        public static readonly RoutedEvent SubmitEvent = EventManager.RegisterRoutedEvent(
            "Submit",
            RoutingStrategy.Bubble,
            typeof(RoutedEventArgs),
            typeof(ExpressionQueryFrameHost));

        /// <summary>
        /// Bubbles up when Escape restores the form from ExpressionQuery, or when changed text
        /// entered with Enter is rejected and reverted.
        /// </summary>
        public static readonly RoutedEvent CancelEditEvent = EventManager.RegisterRoutedEvent(
            "CancelEdit",
            RoutingStrategy.Bubble,
            typeof(RoutedEventArgs),
            typeof(ExpressionQueryFrameHost));

        /// <summary>
        /// Holds the WinForms UserControl created in the constructor; PcbFrame wraps it and Unload
        /// disposes it.
        /// </summary>
        public static readonly DependencyProperty PcbControlProperty = DependencyProperty.Register(
            "PcbControl",
            typeof(Control),
            typeof(ExpressionQueryFrameHost),
            new PropertyMetadata());

        /// <c>
        /// Category=DirectInView
        /// Type=IPCB_Board
        /// </c>
        public static readonly DependencyProperty PcbBoardProperty = DependencyProperty.Register(
            "PcbBoard",
            typeof(IPCB_Board),
            typeof(ExpressionQueryFrameHost),
            new UIPropertyMetadata(null, OnPcbBoardChanged));

        /// <summary>
        /// Only this key can write PcbFrameHandle; OnApplyTemplate is where the handle of PcbFrame
        /// is copied into it.
        /// </summary>
        public static readonly DependencyPropertyKey PcbFrameHandlePropertyKey =
            DependencyProperty.RegisterReadOnly(
                "PcbFrameHandle",
                typeof(IntPtr),
                typeof(ExpressionQueryFrameHost),
                new PropertyMetadata(IntPtr.Zero));

        public static readonly DependencyProperty PcbFrameHandleProperty =
            PcbFrameHandlePropertyKey.DependencyProperty;

        public static readonly DependencyProperty BackgroundColorProperty = DependencyProperty.Register(
            "BackgroundColor",
            typeof(Brush),
            typeof(ExpressionQueryFrameHost),
            new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Written by the control itself after a validated commit, and read back to fill or restore
        /// the form; OnExpressionChanged forwards outside changes to the form unless isUpdating is
        /// set.
        /// </summary>
        public static readonly DependencyProperty ExpressionQueryProperty = DependencyProperty.Register(
            "ExpressionQuery",
            typeof(string),
            typeof(ExpressionQueryFrameHost),
            new UIPropertyMetadata(null, OnExpressionChanged));

        /// <summary>
        /// True while focus sits inside the hosted form, as tracked by CbtCallBack; the keyboard
        /// hook and OnFocusExternallyClear act only when it is true.
        /// </summary>
        public static readonly DependencyProperty PcbFrameFocusedProperty = DependencyProperty.Register(
            "PcbFrameFocused",
            typeof(bool),
            typeof(ExpressionQueryFrameHost),
            new PropertyMetadata(false));

        public static readonly RoutedEvent PcbFrameFocusChangedEvent = EventManager.RegisterRoutedEvent(
            "PcbFrameFocusChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(ExpressionQueryFrameHost));

        /// <summary>
        /// Pushed to the form through OnIsReadOnlyChanged, and again whenever DataProviderChanged
        /// installs a new form.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly",
            typeof(bool),
            typeof(ExpressionQueryFrameHost),
            new PropertyMetadata(false, OnIsReadOnlyChanged));

        /// <summary>
        /// When null, ValidateScopeExpression accepts every expression without asking the user.
        /// </summary>
        public static readonly DependencyProperty RepositoryProperty = DependencyProperty.Register(
            "Repository",
            typeof(IRepository),
            typeof(ExpressionQueryFrameHost),
            new PropertyMetadata());

        /// <summary>
        /// These hook handles are set once in the constructor and are released by Unload, or by the
        /// finalizer when the host was never disposed.
        /// </summary>
        private readonly IntPtr cbtHook;
        private readonly IntPtr keyboardHook;
        /// <summary>
        /// Set around every write-back from the form, so the ExpressionQuery change it causes is
        /// not sent straight back into the form by SetExpressionQuery.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Set by Unload; from then on DataProviderChanged installs no new form and Dispose does
        /// nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// The last window inside the form that received focus, as seen by CbtCallBack.
        /// </summary>
        private IntPtr currentQueryFrameHandle;
        /// <summary>
        /// The delegates passed to SetWindowsHookEx are kept in fields so they stay reachable for
        /// as long as the native hooks can call them.
        /// </summary>
        private NativeMethods.HookProc cbtCallback;
        private NativeMethods.HookProc keyboardCallBack;

        static ExpressionQueryFrameHost()
        {
            // Makes WPF look up the default style keyed by this type instead of the base
            // UserControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpressionQueryFrameHost), new FrameworkPropertyMetadata(typeof(ExpressionQueryFrameHost)));
        }

        /// <summary>
        /// Constructor initializing class instance members
        /// </summary>
        public ExpressionQueryFrameHost()
        {
            // Commands filtered by Tag that let other views pull the form's text into
            // ExpressionQuery, focus the form, or end its focus.
            TextExternallyChanging = new RelayCommand<string>(OnTextExternallyChanging);
            TextExternallyChanged = new RelayCommand<string>(OnTextExternallyChanged);
            FocusExternallyClear = new SimpleCommand(OnFocusExternallyClear);

            // Init Sdk controls
            PcbControl = new UserControl();
            // PcbFrame is created once here and reused for every later form; DataProviderChanged
            // only swaps the form inside it.
            PcbFrame = new ExternalFormComponent(PcbControl);

            // Does nothing while PcbBoard holds its null default, so the first form is fetched
            // when PcbBoard is set.
            DataProviderChanged();

            cbtCallback = CbtCallBack;
            keyboardCallBack = KeyboardCallBack;

            // Both hooks are installed for the current thread only, with no module handle, so they
            // see just this UI thread's focus changes and keystrokes. A failed install leaves a
            // zero handle, which Unload skips.
            cbtHook = NativeMethods.SetWindowsHookEx(HookType.WH_CBT, cbtCallback, IntPtr.Zero, NativeMethods.GetCurrentThreadId());
            keyboardHook = NativeMethods.SetWindowsHookEx(HookType.WH_KEYBOARD, keyboardCallBack, IntPtr.Zero, NativeMethods.GetCurrentThreadId());
        }
        /// <summary>
        /// Event that changes "ReadOnly" property of the field
        /// </summary>
        /// <param name="dependencyObject">Object that this property pertains to.</param>
        /// <param name="eventArgs">An object that contains information that can be used to handle the event.</param>
        private static void OnIsReadOnlyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ExpressionQueryFrameHost host = dependencyObject as ExpressionQueryFrameHost;
            // Values that are not bool are ignored, and a sender that is not a host makes the call
            // a no-op.
            if (eventArgs.NewValue is bool value)
            {
                host?.SetReadOnly(value);
            }
        }
        /// <summary>
        /// Event which changes expression shown in Rule Expression Editor
        /// </summary>
        /// <param name="dependencyObject">Object that this property pertains to.</param>
        /// <param name="e">An object that contains information that can be used to handle the event.</param>
        private static void OnExpressionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var host = dependencyObject as ExpressionQueryFrameHost;
            // A value that is not a string arrives as null and clears the form's text.
            host?.SetExpressionQuery(e.NewValue as string);
        }

        /// <summary>
        /// The Submit event handler
        /// </summary>
        public event RoutedEventHandler Submit
        {
            add => AddHandler(SubmitEvent, value);
            remove => RemoveHandler(SubmitEvent, value);
        }

        /// <summary>
        /// The CancelEdit event handler
        /// </summary>
        public event RoutedEventHandler CancelEdit
        {
            add => AddHandler(CancelEditEvent, value);
            remove => RemoveHandler(CancelEditEvent, value);
        }

        /// <summary>
        /// The PcbFrameFocusChanged event handler
        /// </summary>
        public event RoutedEventHandler PcbFrameFocusChanged
        {
            add => AddHandler(PcbFrameFocusChangedEvent, value);
            remove => RemoveHandler(PcbFrameFocusChangedEvent, value);
        }

        /// <summary>
        /// Setter and getter for the IsReadOnly property
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Setter and getter for the Repository property
        /// </summary>
        public IRepository Repository
        {
            get => (IRepository)GetValue(RepositoryProperty);
            set => SetValue(RepositoryProperty, value);
        }

        public string ExpressionQuery
        {
            get => (string)GetValue(ExpressionQueryProperty);
            set => SetValue(ExpressionQueryProperty, value);
        }

        public IPCB_Board PcbBoard
        {
            get => (IPCB_Board)GetValue(PcbBoardProperty);
            set => SetValue(PcbBoardProperty, value);
        }

        public Brush BackgroundColor
        {
            get => (Brush)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Control PcbControl
        {
            get => (Control)GetValue(PcbControlProperty);
            set => SetValue(PcbControlProperty, value);
        }

        public IntPtr PcbFrameHandle
        {
            get => (IntPtr)GetValue(PcbFrameHandleProperty);
            private set => SetValue(PcbFrameHandlePropertyKey, value);
        }

        public bool PcbFrameFocused
        {
            get => (bool)GetValue(PcbFrameFocusedProperty);
            set
            {
                // The event is raised on every set, even when the value does not change, so
                // listeners also see repeated false assignments from ClearFocus.
                SetValue(PcbFrameFocusedProperty, value);
                RaiseEvent(new RoutedEventArgs(PcbFrameFocusChangedEvent, this));
            }
        }

        public ICommand TextExternallyChanging { get; }

        public ICommand TextExternallyChanged { get; }

        public ICommand FocusExternallyClear { get; }

        private ExternalFormComponent PcbFrame { get; }

        /// <summary>
        /// Looked up by name on each access rather than cached; ExternalRuleHost is this module
        /// cast to IPCB_ExternalRuleHost.
        /// </summary>
        private IServerModule PcbServerModule => GlobalVars.Client.GetServerModuleByName("PCB");

        private IPCB_ExternalRuleHost ExternalRuleHost => PcbServerModule as IPCB_ExternalRuleHost;

        private static void OnPcbBoardChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var host = dependencyObject as ExpressionQueryFrameHost;
            host?.DataProviderChanged();
        }

        /// <summary>
        /// Unload external form containing an QueryExpression widget. Explicitly delete references
        /// </summary>
        public void Unload()
        {
            try
            {
                // The hooks are removed first, so neither callback runs against the form while it
                // is being torn down.
                if (cbtHook != IntPtr.Zero)
                {
                    NativeMethods.UnhookWindowsHookEx(cbtHook);
                }

                if (keyboardHook != IntPtr.Zero)
                {
                    NativeMethods.UnhookWindowsHookEx(keyboardHook);
                }
                
                var externalForm = PcbFrame.GetExternalForm();
                // Runs before the form is hidden, so text still being edited is validated and
                // written to ExpressionQuery while the form can still be read.
                ResetFocusState();

                externalForm?.Hide();
                externalForm?.ParentWindowDestroyed();

                externalForm?.SetParentWindow(null);
                // Clearing the form from PcbFrame makes later GetExternalForm calls return null,
                // which the hook callbacks and handlers treat as nothing to do.
                PcbFrame.SetExternalForm(null);

                //Dispose ScrollViewerWindowsFormsHost
                this.FindChildByName<ScrollViewerWindowsFormsHost>("ScrollViewerWindowsFormsHost")?.Dispose();
                PcbControl?.Dispose();
            }
            finally
            {
                //prevent propagation OnDataProviderChanged event on shutdown.
                disposed = true;
            }
        }

        /// <summary>
        /// Sets focus on design view tool bar
        /// </summary>
        private void OnFocusExternallyClear()
        {
            // Acts only when focus is inside the form; otherwise there is no pending text to
            // commit.
            if (!PcbFrameFocused)
            {
                return;
            }

            var externalForm = PcbFrame.GetExternalForm();

            if (externalForm != null)
            {
                ClearFocus(externalForm);
            }
        }

        /// <summary>
        /// Implementation of CloseQueryFrames listeners for proper focus on PCB
        /// </summary>
        /// <param name="code">Code of event</param>
        /// <param name="wparam">wparam of event</param>
        /// <param name="lparam">lparam of event</param>
        /// <returns>Outcome code of operation</returns>
        private IntPtr KeyboardCallBack(int code, IntPtr wparam, IntPtr lparam)
        {
            try
            {
                // keyIsDown is true only when bit 30 of lparam is clear; messages with that bit
                // set fall through to the next hook.
                var keyIsDown = (lparam.ToInt64() & 0x40000000) == 0;

                // Negative hook codes skip all handling and go straight to CallNextHookEx.
                if (code >= 0 && keyIsDown)
                {
                    var hKey = (Keys)wparam.ToInt32();

                    if (hKey == Keys.Enter || hKey == Keys.Escape)
                    {
                        var externalForm = PcbFrame.GetExternalForm();

                        // Handled only when the focused window descends from the form and
                        // PcbFrameFocused is set; Enter or Escape anywhere else passes through.
                        if (PcbFrameFocused && IsQueryFrameFocused(externalForm.GetHandle(), NativeMethods.GetFocus()))
                        {
                            var queryForm = externalForm as IPCB_ExternalQueryExpressionForm;

                            if (queryForm == null)
                            {
                                return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
                            }

                            isUpdating = true;

                            try
                            {
                                if (hKey == Keys.Enter)
                                {
                                    var expression = queryForm.GetState_QueryExpression();

                                    // Change test: null and empty count as equal. So
                                    // ExpressionQuery null with form text "" gives no commit,
                                    // while null with "a", or "a" with "b", goes on to validation.
                                    if (!string.Equals(expression, ExpressionQuery) && (!string.IsNullOrEmpty(ExpressionQuery) || !string.IsNullOrEmpty(expression)))
                                    {
                                        if (SetOrRevertScopeExpression(expression, queryForm))
                                        {
                                            RaiseEvent(new RoutedEventArgs(SubmitEvent));
                                        }
                                        else
                                        {
                                            RaiseEvent(new RoutedEventArgs(CancelEditEvent));
                                        }
                                    }

                                    // Returns 1 instead of calling the next hook, even when
                                    // nothing changed, so the keystroke is consumed here.
                                    return (IntPtr)1;
                                }

                                // Escape discards the typed text by putting ExpressionQuery back
                                // into the form before CancelEdit is raised.
                                queryForm?.SetState_QueryExpression(ExpressionQuery);
                                RaiseEvent(new RoutedEventArgs(CancelEditEvent));

                                return (IntPtr)1;
                            }
                            finally
                            {
                                isUpdating = false;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and a failing logger is ignored, so no exception leaves the
                // hook; the key then goes on to the next hook.
                try { Logger.Error(ex); } catch (Exception) { }
            }

            return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
        }

        /// <summary>
        /// Implementation of CloseQueryFrames listeners for proper focus on PCB
        /// </summary>
        /// <param name="code">Code of event</param>
        /// <param name="wparam">wparam of event</param>
        /// <param name="lparam">lparam of event</param>
        /// <returns>Outcome code of operation</returns>
        private IntPtr CbtCallBack(int code, IntPtr wparam, IntPtr lparam)
        {
            try
            {
                var externalForm = PcbFrame.GetExternalForm();

                // For hook code 9 with a non-zero lparam, the code treats wparam as the window
                // gaining focus and lparam as the one losing it; other codes are passed on
                // untouched.
                if (externalForm != null && code == 9 && lparam != IntPtr.Zero)
                {
                    if (IsQueryFrameFocused(externalForm.GetHandle(), wparam) || IsQueryFrameFocused(externalForm.GetHandle(), lparam))
                    {
                        // Focus entering the form, or returning to the last focused window, marks
                        // the frame focused and records that window.
                        if (currentQueryFrameHandle == wparam || IsQueryFrameFocused(externalForm.GetHandle(), wparam))
                        {
                            PcbFrameFocused = true;
                            currentQueryFrameHandle = wparam;
                        }
                        else if (PcbFrameFocused && IsQueryFrameFocused(externalForm.GetHandle(), lparam))
                        {
                            // Focus leaving the form for the popup window found by IntelliSense
                            // leaves the state as it is, so typing can continue.
                            if (!IntelliSense(wparam))
                            {
                                // When focus moves into the invalid-scope dialog opened by
                                // ValidateScopeExpression, only the flag is cleared. Calling
                                // ClearFocus here would validate the text again while that dialog
                                // is still open.
                                if (ScopeExpressionWarning(wparam))
                                {
                                    PcbFrameFocused = false;
                                }
                                else
                                {
                                    // Any other loss of focus commits the form's text through
                                    // ClearFocus.
                                    ClearFocus(externalForm);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try { Logger.Error(ex); } catch (Exception) { }
            }

            return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
        }

        /// <summary>
        /// Method to close QueryFrame and disable focus
        /// </summary>
        /// <param name="externalForm">External Frame</param>
        private void ClearFocus(IExternalForm externalForm)
        {
            var queryForm = externalForm as IPCB_ExternalQueryExpressionForm;

            if (queryForm != null)
            {
                SetExpressionQueryByFormData(queryForm);
            }

            PcbFrameFocused = false;
        }

        /// <summary>
        /// Method to determine if IntelliSense window is active
        /// </summary>
        /// <param name="wparam">Contains IntelliSense if active or NULL window</param>
        /// <returns>True if IntelliSense active</returns>
        private bool IntelliSense(IntPtr wparam)
        {
            var hWnd = wparam;
            // 256 characters is the buffer size passed to GetClassName; a zero return, meaning
            // failure, just moves on to the parent.
            var className = new StringBuilder(256);

            while (hWnd != IntPtr.Zero)
            {
                // The class name is matched case-insensitively on the window itself and on each
                // parent, so a child window inside the popup also counts.
                if (NativeMethods.GetClassName(hWnd, className, className.Capacity) != 0 &&
                    string.Equals(
                        className.ToString(),
                        "TMelnotroEasyPopupWindow",
                        StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                // The walk ends when GetParent returns zero above the top-level window.
                hWnd = NativeMethods.GetParent(hWnd);
            }

            return false;
        }

        private bool ScopeExpressionWarning(IntPtr wparam)
        {
            if (HwndSource.FromHwnd(wparam)?.RootVisual is Window window)
            {
                // Recognises the dialog by an ordinal match of its title against
                // ScopeInvalidMessageTitle, the same resource ValidateScopeExpression uses as the
                // title; windows without a WPF HwndSource give false.
                if (window.Title.Equals(Properties.Resources.ScopeInvalidMessageTitle, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        private void OnTextExternallyChanged(string parameter)
        {
            // Each command acts only when its parameter equals this host's Tag, so one command
            // source can address a single host among several.
            if (Equals(Tag, parameter))
            {
                PcbFrame.GetExternalForm()?.SetFocus();
            }
        }

        private void OnTextExternallyChanging(string parameter)
        {
            if (Equals(Tag, parameter))
            {
                var queryForm = PcbFrame.GetExternalForm() as IPCB_ExternalQueryExpressionForm;

                if (queryForm != null)
                {
                    SetExpressionQueryByFormData(queryForm);
                }
            }
        }

        private void SetExpressionQueryByFormData(IPCB_ExternalQueryExpressionForm queryForm)
        {
            isUpdating = true;

            try
            {
                var expression = queryForm.GetState_QueryExpression();

                // Same change test as the Enter path. The result of SetOrRevertScopeExpression is
                // not used here, so rejected text is only reverted in the form and no event is
                // raised.
                if (!string.Equals(expression, ExpressionQuery) && (!string.IsNullOrEmpty(ExpressionQuery) || !string.IsNullOrEmpty(expression)))
                {
                    SetOrRevertScopeExpression(expression, queryForm);
                }
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Returns true only for windows strictly below externalFormHandle, because the walk starts
        /// at the parent; the form's own handle gives false. Example: an edit box whose parent is
        /// the form returns true on the first step.
        /// </summary>
        private bool IsQueryFrameFocused(IntPtr externalFormHandle, IntPtr lparam)
        {
            var hWnd = lparam;
            while (hWnd != IntPtr.Zero)
            {
                var newHWnd = NativeMethods.GetParent(hWnd);

                if (newHWnd == externalFormHandle)
                {
                    return true;
                }

                hWnd = newHWnd;
            }

            return false;
        }

        private void DataProviderChanged()
        {
            //at application shutdown, the OnDataProviderChanged() event is propagated again, setting
            //otherwise stopped variable.
            if (disposed)
            {
                // After Unload the host is torn down, so a late PcbBoard change must not fetch and
                // install a fresh form.
                return;
            }

            // A null board leaves whatever form is already installed in place.
            if (PcbBoard != null)
            {
                // The new form for the board replaces any previous one, then receives the current
                // ExpressionQuery and IsReadOnly.
                var form = ExternalRuleHost.GetRuleQueryExpressionForm(PcbBoard);

                PcbFrame.SetExternalForm(form);
                SetExpressionQuery(ExpressionQuery);
                SetReadOnly(IsReadOnly);
            }
        }

        private void SetExpressionQuery(string expression)
        {
            // Skipped during write-backs from the form, where the form already shows this text.
            if (isUpdating)
            {
                return;
            }

            var queryForm = PcbFrame.GetExternalForm() as IPCB_ExternalQueryExpressionForm;

            queryForm?.SetState_QueryExpression(expression);
        }

        private void SetReadOnly(bool readOnly)
        {
            var queryForm = PcbFrame.GetExternalForm() as IPCB_ExternalQueryExpressionForm;

            queryForm?.SetState_ReadOnly(readOnly);
        }

        /// <summary>
        /// Method that validate scope expression 
        /// </summary>
        /// <param name="expression">Expression that is being validated</param>
        /// <returns>Result of validation or if revert is needed and if we are sure about that</returns>
        private bool ValidateScopeExpression(string expression)
        {
            // With no repository there is nothing to check against, so every expression is
            // accepted.
            if (Repository == null)
            {
                return true;
            }

            // An invalid expression is still accepted when the confirmation dialog returns true;
            // that dialog's title is what ScopeExpressionWarning looks for.
            return Repository.Rules.ValidateScopeExpression(expression) || MessageBox.ConfirmNoYes(Properties.Resources.ScopeInvalidMessageText, Properties.Resources.ScopeInvalidMessageTitle);
        }


        /// <summary>
        /// Method to set expression if validated or revert scope expression
        /// </summary>
        /// <param name="expression">Expression that is being validated</param>
        /// <param name="queryForm">QueryForm that is being validated</param>
        /// <returns>true if expression validated, else false</returns>
        private bool SetOrRevertScopeExpression(string expression, IPCB_ExternalQueryExpressionForm queryForm)
        {
            if (ValidateScopeExpression(expression))
            {
                // Setting ExpressionQuery runs OnExpressionChanged, which leaves the form alone
                // because callers set isUpdating first.
                ExpressionQuery = expression;
                return true;
            }

            if (queryForm != null)
            {
                // On rejection the form is restored to the last accepted ExpressionQuery.
                queryForm.SetState_QueryExpression(ExpressionQuery);
            }

            return false;
        }

        /// <summary>
        /// ApplyTemplate of control
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // PcbFrameHandle is filled only once the template is applied, so it stays IntPtr.Zero
            // before that.
            PcbFrameHandle = PcbFrame.Handle;
        }

        /// <summary>
        /// Method to reset focus state
        /// </summary>
        public void ResetFocusState()
        {
            // Commits the form's text and clears PcbFrameFocused; with no form installed it does
            // nothing.
            var externalForm = PcbFrame.GetExternalForm();
            if (externalForm != null)
            {
                ClearFocus(externalForm);
            }
        }

        #region IDisposable

        /// <summary>
        /// Method to dispose current host
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to dispose current host
        /// </summary>
        /// <param name="disposing">Specify that this is executed in the context of the Dispose() function</param>
        public void Dispose(bool disposing)
        {
            // Also true after a direct Unload call, so calling Dispose after Unload does no
            // further work.
            if (disposed)
            {
                return;
            }

            // On the finalizer thread only the hooks are released; Unload's UI objects belong to
            // the UI thread.
            if (!disposing)
            {
                NativeMethods.UnhookWindowsHookEx(cbtHook);
                NativeMethods.UnhookWindowsHookEx(keyboardHook);
                return;
            }

            // The managed path hands all cleanup, including unhooking, to Unload.
            Unload();
        }

        /// <summary>
        /// Method to destruct current host
        /// </summary>
        ~ExpressionQueryFrameHost()
        {
            // Runs only when Dispose was never called, since Dispose suppresses finalization.
            Dispose(false);
        }

        #endregion
    }
}
