/*
 * Hosts the PCB server module's query-expression form inside WPF and keeps the form's text in step
 * with ExpressionQuery. Setting DataProvider fetches the form for the provider's board and pushes
 * the current query and read-only state into it; later changes to ExpressionQuery and IsReadOnly
 * are pushed straight to the form. The constructor installs two thread-local Windows hooks. The
 * CBT hook follows focus into and out of the form's child windows, and the keyboard hook turns
 * Enter into Submit and Escape into CancelEdit. Copying form text into ExpressionQuery sets
 * isUpdating, so the property callback does not write it back. Unload removes the hooks and
 * disposes the hosted controls.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Common.Wpf;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.UI.Utils;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Controls;
using DXP;
using RT_ClientServerInterface;
using RT_PCB;
using Control = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.ExpressionQueryFrame
{
	public class ExpressionQueryFrameHost : UserControl
	{
		/// <summary>
		/// Raised when Enter in the form produces a query different from ExpressionQuery.
		/// </summary>
		public static readonly RoutedEvent SubmitEvent =
			EventManager.RegisterRoutedEvent("Submit", RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(ExpressionQueryFrameHost));

		/// <summary>
		/// Raised when Escape in the form puts ExpressionQuery back into it.
		/// </summary>
		public static readonly RoutedEvent CancelEditEvent =
			EventManager.RegisterRoutedEvent("CancelEdit", RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(ExpressionQueryFrameHost));

		/// <summary>
		/// Windows Forms control that ExternalFormComponent places the form in; the constructor
		/// creates one.
		/// </summary>
		public static readonly DependencyProperty PcbControlProperty = DependencyProperty.Register(
			"PcbControl",
			typeof(Control),
			typeof(ExpressionQueryFrameHost));

		public static readonly DependencyProperty DataProviderProperty = DependencyProperty.Register(
			"DataProvider",
			typeof(IDataProvider),
			typeof(ExpressionQueryFrameHost),
			new UIPropertyMetadata(null, OnDataProviderChanged));

		/// <summary>
		/// Read-only from outside; holds the host component's handle once the template is applied.
		/// </summary>
		public static readonly DependencyPropertyKey PcbFrameHandlePropertyKey = DependencyProperty.RegisterReadOnly(
			"PcbFrameHandle",
			typeof(IntPtr),
			typeof(ExpressionQueryFrameHost),
			new PropertyMetadata(IntPtr.Zero));

		public static readonly DependencyProperty PcbFrameHandleProperty = PcbFrameHandlePropertyKey.DependencyProperty;

		public static readonly DependencyProperty BackgroundColorProperty = DependencyProperty.Register(
			"BackgroundColor",
			typeof(Brush),
			typeof(ExpressionQueryFrameHost),
			new PropertyMetadata(Brushes.Transparent));

		public static readonly DependencyProperty ExpressionQueryProperty =
			DependencyProperty.Register(
				"ExpressionQuery",
				typeof(string),
				typeof(ExpressionQueryFrameHost),
				new UIPropertyMetadata(null, OnExpressionChanged));

		public static readonly DependencyProperty PcbFrameFocusedProperty = DependencyProperty.Register("PcbFrameFocused",
			typeof(bool),
			typeof(ExpressionQueryFrameHost),
			new PropertyMetadata(false));

		public static readonly RoutedEvent PcbFrameFocusChangedEvent =
			EventManager.RegisterRoutedEvent("PcbFrameFocusChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExpressionQueryFrameHost));

		public static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register(
				"IsReadOnly",
				typeof(bool),
				typeof(ExpressionQueryFrameHost),
				new PropertyMetadata(false, OnIsReadOnlyChanged));

		/// <summary>
		/// Hook handles; zero means not installed, and Unload then skips the call.
		/// </summary>
		private IntPtr hook;
		private IntPtr keyboardHook;
		/// <summary>
		/// True while form text is copied into ExpressionQuery, which makes SetExpressionQuery
		/// ignore the resulting property callback.
		/// </summary>
		private bool isUpdating;
		/// <summary>
		/// Last window inside the form that the CBT hook saw gaining focus.
		/// </summary>
		private IntPtr currentQueryFrameHandle;
		/// <summary>
		/// Kept in fields so the delegates stay alive for as long as native code holds them as hook
		/// procedures.
		/// </summary>
		private NativeMethods.HookProc callback;
		private NativeMethods.HookProc keyboardCallBack;

		private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ExpressionQueryFrameHost bindableTextRenderer = d as ExpressionQueryFrameHost;
			if (e.NewValue is bool isReadOnly)
			{
				// Takes effect only when a form is already attached. DataProviderChanged applies it
				// to a newly attached form.
				bindableTextRenderer?.SetReadOnly(isReadOnly);
			}
		}

		private static void OnExpressionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textRenderer = d as ExpressionQueryFrameHost;
			textRenderer?.SetExpressionQuery(e.NewValue as string);
		}

		public event RoutedEventHandler Submit
		{
			add => AddHandler(SubmitEvent, value);
			remove => RemoveHandler(SubmitEvent, value);
		}

		public event RoutedEventHandler CancelEdit
		{
			add => AddHandler(CancelEditEvent, value);
			remove => RemoveHandler(CancelEditEvent, value);
		}

		public event RoutedEventHandler PcbFrameFocusChanged
		{
			add => AddHandler(PcbFrameFocusChangedEvent, value);
			remove => RemoveHandler(PcbFrameFocusChangedEvent, value);
		}

		public bool IsReadOnly
		{
			get => (bool)GetValue(IsReadOnlyProperty);
			set => SetValue(IsReadOnlyProperty, value);
		}

		public string ExpressionQuery
		{
			get => (string)GetValue(ExpressionQueryProperty);
			set => SetValue(ExpressionQueryProperty, value);
		}

		static ExpressionQueryFrameHost()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpressionQueryFrameHost),
				new FrameworkPropertyMetadata(typeof(ExpressionQueryFrameHost)));
		}

		public IDataProvider DataProvider
		{
			get => (IDataProvider)GetValue(DataProviderProperty);
			set => SetValue(DataProviderProperty, value);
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
				// The event is raised on every set, even when the value does not change.
				SetValue(PcbFrameFocusedProperty, value);
				RaiseEvent(new RoutedEventArgs(PcbFrameFocusChangedEvent, this));
			}
		}

		public ICommand TextExternalyChanging { get; private set; }

		public ICommand TextExternalyChanged { get; private set; }

		public ICommand FocusExternalyClear { get; private set; }

		private ExternalFormComponent PcbFrame { get; }

		/// <summary>
		/// Looked up by name on each access.
		/// </summary>
		private RT_ClientServerInterface.IServerModule PcbServerModule => GlobalVars.Client.GetServerModuleByName("PCB");

		private IPCB_ExternalRuleHost ExternalRuleHost => PcbServerModule as IPCB_ExternalRuleHost;

		public ExpressionQueryFrameHost()
		{
			TextExternalyChanging = new RelayCommand<string>(OnTextExternalyChanging);
			TextExternalyChanged = new RelayCommand<string>(OnTextExternalyChanged);
			FocusExternalyClear = new SimpleCommand(OnFocusExternalyClear);

			PcbControl = new System.Windows.Forms.UserControl();
			PcbFrame = new ExternalFormComponent(PcbControl);

			// DataProvider is still null here, so no form is attached yet; the property callback
			// attaches it later.
			DataProviderChanged();

			callback = CallBack;
			keyboardCallBack = KeyboardCallBack;
			// Both hooks cover only the current thread, since the module handle is zero and the
			// thread id is given.
			hook = NativeMethods.SetWindowsHookEx(NativeMethods.HookType.WH_CBT, callback, IntPtr.Zero, NativeMethods.GetCurrentThreadId());
			keyboardHook = NativeMethods.SetWindowsHookEx(NativeMethods.HookType.WH_KEYBOARD, keyboardCallBack, IntPtr.Zero, NativeMethods.GetCurrentThreadId());
		}

		private static void OnDataProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textRenderer = d as ExpressionQueryFrameHost;
			textRenderer?.DataProviderChanged();
		}

		/// <summary>
		/// Removes both hooks, then disposes the ScrollViewerWindowsFormsHost child if found, then
		/// PcbControl.
		/// </summary>
		public void Unload()
		{
			if (hook != IntPtr.Zero)
			{
				NativeMethods.UnhookWindowsHookEx(hook);
			}

			if (keyboardHook != IntPtr.Zero)
			{
				NativeMethods.UnhookWindowsHookEx(keyboardHook);
			}

			FindChildHelper.FindChild<ScrollViewerWindowsFormsHost>(this, nameof(ScrollViewerWindowsFormsHost))?.Dispose();
			PcbControl?.Dispose();
		}

		/// <summary>
		/// Target of FocusExternalyClear. When the form had focus, its text is copied into
		/// ExpressionQuery and focus is marked as gone.
		/// </summary>
		private void OnFocusExternalyClear()
		{
			if (!PcbFrameFocused)
			{
				return;
			}

			IExternalForm externalForm = PcbFrame.GetExternalForm();
			if (externalForm is not null)
			{
				ClearFocus(externalForm);
			}
		}

		private IntPtr KeyboardCallBack(int code, IntPtr wparam, IntPtr lparam)
		{
			// Bit 30 of lParam is the previous key state. Zero means the key was up before this
			// message, so only the first press passes, not repeats or the release.
			bool wasReleased = (lparam.ToInt64() & 0x40000000) == 0;

			// Negative codes are passed on without processing, as the hook convention requires.
			if (code >= 0 && wasReleased)
			{
				var keyCode = (Keys)wparam.ToInt32();
				if (keyCode == Keys.Enter || keyCode == Keys.Escape)
				{
					IExternalForm externalForm = PcbFrame.GetExternalForm();
					// Acts only when focus is tracked in the form and the window holding focus is
					// a descendant of the form.
					if (PcbFrameFocused && IsQueryFrameFocused(externalForm.GetHandle(), NativeMethods.GetFocus()))
					{
						if (externalForm is not IPCB_ExternalQueryExpressionForm externalQueryExpressionForm)
						{
							return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
						}

						isUpdating = true;
						try
						{
							if (keyCode == Keys.Enter)
							{
								string expressionQueryFromPcb = externalQueryExpressionForm.GetState_QueryExpression();
								// Null and empty count as equal: a null ExpressionQuery against an
								// empty form text is no change, so neither the property nor Submit
								// fires.
								if (!string.Equals(expressionQueryFromPcb, ExpressionQuery) && (!string.IsNullOrEmpty(ExpressionQuery) ||
									!string.IsNullOrEmpty(expressionQueryFromPcb)))
								{
									ExpressionQuery = expressionQueryFromPcb;
									RaiseEvent(new RoutedEventArgs(SubmitEvent));
								}
							}
							else
							{
								// Escape discards the typed text by writing ExpressionQuery back
								// into the form.
								externalQueryExpressionForm?.SetState_QueryExpression(ExpressionQuery);
								RaiseEvent(new RoutedEventArgs(CancelEditEvent));
							}
						}
						finally
						{
							isUpdating = false;
						}
					}
				}
			}

			// The key goes on to the next hook rather than being swallowed.
			return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
		}

		private IntPtr CallBack(int code, IntPtr wparam, IntPtr lparam)
		{
			IExternalForm externalForm = PcbFrame.GetExternalForm();

			if (externalForm is not null)
			{
				// HCBT_SETFOCUS: wParam is the window gaining focus and lParam the one losing it.
				// A zero lParam, with no window losing focus, is ignored.
				if (code == 9)
				{
					if (lparam != IntPtr.Zero)
					{
						if (IsQueryFrameFocused(externalForm.GetHandle(), wparam) || IsQueryFrameFocused(externalForm.GetHandle(), lparam))
						{
							// Focus entering the form, or returning to the last tracked window,
							// marks it focused. Focus leaving the form commits its text, unless
							// the target lies inside a TMelnotroEasyPopupWindow.
							if (currentQueryFrameHandle == wparam || IsQueryFrameFocused(externalForm.GetHandle(), wparam))
							{
								PcbFrameFocused = true;
								currentQueryFrameHandle = wparam;
							}
							else if (PcbFrameFocused && IsQueryFrameFocused(externalForm.GetHandle(), lparam) && !IntelliSense(wparam))
							{
								ClearFocus(externalForm);
							}
						}
					}
				}
			}

			return NativeMethods.CallNextHookEx(IntPtr.Zero, code, wparam, lparam);
		}

		/// <summary>
		/// Copies the form's text into ExpressionQuery when possible, and always marks focus as
		/// gone.
		/// </summary>
		private void ClearFocus(IExternalForm externalForm)
		{
			if (externalForm is IPCB_ExternalQueryExpressionForm externalQueryExpressionForm)
			{
				SetExpressionQueryByFormData(externalQueryExpressionForm);
			}
			PcbFrameFocused = false;
		}

		/// <summary>
		/// True when the handle or any ancestor has the class TMelnotroEasyPopupWindow, compared
		/// case-insensitively. The 256-character buffer truncates longer class names.
		/// </summary>
		private bool IntelliSense(IntPtr wparam)
		{
			var handle = wparam;
			var sb = new StringBuilder(256);
			while (handle != IntPtr.Zero)
			{
				if (NativeMethods.GetClassName(handle, sb, sb.Capacity) != 0 && string.Equals(sb.ToString(), "TMelnotroEasyPopupWindow", StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}

				handle = NativeMethods.GetParent(handle);
			}

			return false;
		}

		private void OnTextExternalyChanged(string parameter)
		{
			// Acts only when the command parameter equals this control's Tag, so one shared
			// command reaches only the matching host.
			if (object.Equals(Tag, parameter))
			{
				PcbFrame.GetExternalForm()?.SetFocus();
			}
		}

		private void OnTextExternalyChanging(string parameter)
		{
			if (object.Equals(Tag, parameter))
			{
				var externalForm = PcbFrame.GetExternalForm();
				if (externalForm is IPCB_ExternalQueryExpressionForm externalQueryExpressionForm)
				{
					SetExpressionQueryByFormData(externalQueryExpressionForm);
				}
			}
		}

		private void SetExpressionQueryByFormData(IPCB_ExternalQueryExpressionForm queryForm)
		{
			// Uses the same rule as the Enter path: a change between null and empty is not copied.
			// Unlike that path, no event is raised.
			isUpdating = true;
			try
			{
				var expressionQuery = queryForm.GetState_QueryExpression();
				if (!string.Equals(expressionQuery, ExpressionQuery))
				{
					if (!string.IsNullOrEmpty(ExpressionQuery) || !string.IsNullOrEmpty(expressionQuery))
					{
						ExpressionQuery = expressionQuery;
					}
				}
			}
			finally
			{
				isUpdating = false;
			}
		}

		/// <summary>
		/// Walks up the parent chain and is true when some ancestor is the form's window. The form
		/// window itself gives false, since only parents are compared.
		/// </summary>
		private bool IsQueryFrameFocused(IntPtr externalFormHandle, IntPtr lparam)
		{
			var handle = lparam;
			while (handle != IntPtr.Zero)
			{
				var parent = NativeMethods.GetParent(handle);
				if (parent == externalFormHandle)
				{
					return true;
				}

				handle = parent;
			}

			return false;
		}

		private void DataProviderChanged()
		{
			if (DataProvider is not null)
			{
				// A DataSource that is not an IPCB_Board is passed as null. A null DataProvider
				// leaves any previously attached form in place.
				IExternalForm externalForm = ExternalRuleHost.GetRuleQueryExpressionForm(DataProvider.DataSource as IPCB_Board);
				PcbFrame.SetExternalForm(externalForm);
				SetExpressionQuery(ExpressionQuery);
				SetReadOnly(IsReadOnly);
			}
		}

		private void SetExpressionQuery(string expression)
		{
			// Skipped while the change comes from the form itself.
			if (isUpdating)
			{
				return;
			}

			if (PcbFrame.GetExternalForm() is IPCB_ExternalQueryExpressionForm externalQueryExpressionForm)
			{
				externalQueryExpressionForm.SetState_QueryExpression(expression);
			}
		}

		private void SetReadOnly(bool readOnly)
		{
			if (PcbFrame.GetExternalForm() is IPCB_ExternalQueryExpressionForm externalQueryExpressionForm)
			{
				externalQueryExpressionForm.SetState_ReadOnly(readOnly);
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The component's handle is published only once the template exists.
			PcbFrameHandle = PcbFrame.Handle;
		}

		/// <summary>
		/// Public route to ClearFocus: commits the form's text and clears PcbFrameFocused whenever
		/// a form is attached, focused or not.
		/// </summary>
		public void ResetFocusState()
		{
			IExternalForm externalForm = PcbFrame.GetExternalForm();
			if (externalForm is not null)
			{
				ClearFocus(externalForm);
			}
		}
	}
}
