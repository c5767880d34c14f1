/*
 * A borderless, topmost, almost transparent window hosts a view bound to a ProcessViewModel. It is
 * parented to a native main window and centred over it. Call ShowModeless after construction: it
 * parents and positions the window, retries through a 40 ms timer if the main window has no usable
 * size, and hooks location changes in the current process. Each later move of the main window
 * restarts the timer, and its tick repeats the setup. Escape runs the view model's cancel command.
 * Closing unhooks the WinEvent and stops the timer.
 */
using Melnotro.Controls.Wpf;
using CollaborativeEditing.ViewModels.Processing;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WinApi = PopupNotifications.WinApi;

namespace CollaborativeEditing.LoadingIndicator
{
	public class WrapperWindow : System.Windows.Window
	{
		/// <summary>
		/// Added to both Left and Top when the main window is maximized.
		/// </summary>
		private const int MainWindowBorderWidth = 8;
		private const uint ShowCmdMaximized = 3;

		private readonly UserControl view;
		private readonly ProcessViewModel viewModel;
		/// <summary>
		/// Kept in a field so the delegate stays referenced while the native hook can still call
		/// it.
		/// </summary>
		private WinApi.WinEventDelegate winEventDelegate;
		private IntPtr winEventHookHandle;
		private IntPtr mainWindowHandle;
		private DispatcherTimer deferredSetupWindowTimer;
		private bool isSubscribedOnWinEvents;

		public WrapperWindow(ProcessViewModel viewModel, UserControl view, IntPtr mainWindowHandle)
		{
			this.view = view;
			this.viewModel = viewModel;
			this.mainWindowHandle = mainWindowHandle;

			view.DataContext = viewModel;

			Content = view;

			VerticalContentAlignment = VerticalAlignment.Stretch;
			AllowsTransparency = true;
			// White with alpha 1 of 255, so the surface is practically invisible without being
			// fully transparent.
			Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#01FFFFFF");
			WindowStyle = System.Windows.WindowStyle.None;
			WindowState = System.Windows.WindowState.Normal;
			BorderThickness = new System.Windows.Thickness(0);
			ShowInTaskbar = false;
			Topmost = true;
			ResizeMode = System.Windows.ResizeMode.NoResize;
			PreviewKeyDown += WrapperWindow_PreviewKeyDown;

		}

		/// <summary>
		/// The subscription happens whether or not the first setup succeeded, so later moves of the
		/// main window also trigger setup.
		/// </summary>
		public void ShowModeless()
		{
			var setupWindowSuccess = SetupWindow();
			if (!setupWindowSuccess)
			{
				StartDeferredSetupWindows();
			}

			SubscribeOnWinEvents();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The view switches to "Inactive" before unhooking and stopping the timer, so no
			// deferred setup runs on a closing window.
			VisualStateManager.GoToElementState(view, "Inactive", false);

			UnsubscribeWinEvents();
			deferredSetupWindowTimer?.Stop();

			base.OnClosing(e);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			VisualStateManager.GoToElementState(view, "Active", false);
		}

		private void WrapperWindow_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				viewModel.CancelCommand?.Execute(null); 
			}
		}

		/// <summary>
		/// Parenting is repeated on every call. The window is shown only after a valid position was
		/// set, and only if it is not already visible.
		/// </summary>
		private bool SetupWindow()
		{
			SetParent();
			var success = CalculateAndSetPosition();
			if (!success)
			{
				return false;
			}

			if (Visibility != Visibility.Visible)
			{
				Show();
			}

			return true;
		}

		private void SetParent()
		{
			// EnsureHandle creates the native handle before the window is shown, so the parent can
			// be set first.
			WinApi.SetParent(new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle(), mainWindowHandle);
		}

		/// <summary>
		/// Example with scale factor 1: main rect (100,50)-(1100,850) and a 300x200 popup give
		/// offsets (1000-300)/2=350 and (800-200)/2=300. Left is then 450 and Top 350, or 458 and
		/// 358 if the main window is maximized. An empty main rect returns false, and nothing is
		/// moved.
		/// </summary>
		private bool CalculateAndSetPosition()
		{
			var mainWindowRect = GetWindowRect(mainWindowHandle);
			var result = CheckWindowRectangle(mainWindowRect);
			if (!result)
			{
				return false;
			}

			var monitorScaleFactor = GetScreenScaleFactor();

			var monitorWidth = (mainWindowRect.Right - mainWindowRect.Left) * monitorScaleFactor;
			var monitorHeight = (mainWindowRect.Bottom - mainWindowRect.Top) * monitorScaleFactor;

			var actualSize = this.GetActualSize();
			var popupWidth = actualSize.Width * monitorScaleFactor;
			var popupHeight = actualSize.Height * monitorScaleFactor;

			var xOffset = (monitorWidth - (int)popupWidth) / 2;
			var yOffset = (monitorHeight - (int)popupHeight) / 2;

			var left = mainWindowRect.Left * monitorScaleFactor + xOffset;
			var top = mainWindowRect.Top * monitorScaleFactor + yOffset;

            var windowPlacemntCurr = new WinApi.Windowplacement();
			WinApi.GetWindowPlacement(mainWindowHandle, ref windowPlacemntCurr);

            if (windowPlacemntCurr.ShowCmd == ShowCmdMaximized)
			{
				left += MainWindowBorderWidth;
				top += MainWindowBorderWidth;
			}

			Left = left;
			Top = top;

			return true;
		}

		/// <summary>
		/// The flag makes repeated calls install only one hook. The hook covers
		/// EVENT_OBJECT_LOCATIONCHANGE from every thread of this process. Out-of-context callbacks
		/// arrive on the thread that set the hook, which must pump messages.
		/// </summary>
		private void SubscribeOnWinEvents()
		{
			if (isSubscribedOnWinEvents)
			{
				return;
			}
			isSubscribedOnWinEvents = true;

			var currProcess = Process.GetCurrentProcess();
			var currProcessId = (uint)currProcess.Id;

			winEventDelegate = new WinApi.WinEventDelegate(HandleLocationChanged);
            winEventHookHandle = WinApi.SetWinEventHook(WinApi.EVENT_OBJECT_LOCATIONCHANGE, WinApi.EVENT_OBJECT_LOCATIONCHANGE, IntPtr.Zero,
				winEventDelegate, currProcessId, 0, WinApi.WINEVENT_OUTOFCONTEXT);
		}

		/// <summary>
		/// Clearing the flag lets a later SubscribeOnWinEvents install the hook again.
		/// </summary>
		private void UnsubscribeWinEvents()
		{
			WinApi.UnhookWinEvent(winEventHookHandle);
			isSubscribedOnWinEvents = false;
		}

		private void HandleLocationChanged(
			IntPtr hwinEventHook,
			uint eventType,
			IntPtr hwnd,
			int idObject,
			int idChild,
			uint dweventThread,
			uint dwmsEventTime)
		{
			// The hook reports location changes of every object in the process; only the main
			// window's own handle triggers repositioning.
			if (hwnd == IntPtr.Zero)
			{
				return;
			}

			if (hwnd != mainWindowHandle)
			{
				return;
			}

			StartDeferredSetupWindows();
		}

		/// <summary>
		/// Acts as a debounce: each call stops the pending timer and starts a new one. A burst of
		/// moves therefore causes a single setup 40 ms after the last one.
		/// </summary>
		private void StartDeferredSetupWindows()
		{
			deferredSetupWindowTimer?.Stop();

			deferredSetupWindowTimer = new DispatcherTimer();
			deferredSetupWindowTimer.Interval = TimeSpan.FromMilliseconds(40);
			deferredSetupWindowTimer.Tick += DeferredSetupWindowTimerTick;
			deferredSetupWindowTimer.Start();
		}

		private void DeferredSetupWindowTimerTick(object sender, EventArgs e)
		{
			// The timer fires once per start. If SetupWindow fails again, nothing retries until
			// the next location change.
			deferredSetupWindowTimer.Stop();

			SetupWindow();
		}

		/// <summary>
		/// A zero or negative width or height is treated as not yet positionable.
		/// </summary>
		private bool CheckWindowRectangle(WinApi.Rect rect)
		{
			var width = rect.Right - rect.Left;
			var height = rect.Bottom - rect.Top;

			return width > 0 && height > 0;
		}

		private WinApi.Rect GetWindowRect(IntPtr windowHandle)
		{
			var rect = new WinApi.Rect();
			WinApi.GetWindowRect(windowHandle, ref rect);
			return rect;
		}

		/// <summary>
		/// The ratio of WPF's primary-screen width in device-independent units to its physical
		/// pixel width. For example, 1920/2880 ≈ 0.667 at 150% scaling.
		/// </summary>
		private double GetScreenScaleFactor()
		{
			var screenPhysicalWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			var screenScaledWidth = System.Windows.SystemParameters.FullPrimaryScreenWidth;

			return screenScaledWidth / screenPhysicalWidth;
		}
	}
}
