/*
 * Popup window that closes itself on a mouse click outside its bounds or when its non-client
 * activation message arrives while it is active. IsClosing marks a close already under way.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Melnotro.Designer.SystemDesign.UI.ViewModels;
using Melnotro.Designer.SystemDesign.UI.Messages;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Designer.SystemDesign.UI
{
	/// <summary>
	/// Логика взаимодействия для PopupWindow.xaml
	/// </summary>
	public partial class PopupWindow : Window
	{
		public PopupWindow()
		{
			InitializeComponent();
			Messenger.Default.Register<DialogMessage>(this, message =>
			{
				if (message.MessageType == DialogMessageType.Close)
				{
					Close();
				}
			});
			// Set as soon as closing starts, so the window procedure does not call Close a second
			// time.
			Closing += delegate {IsClosing = true;};
		}

		private double posX;
		private double posY;
		public bool IsClosing { get; set; }

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			var position = e.GetPosition(this);
			posX = position.X;
			posY = position.Y;
		}

		private void OnActivated(object sender, System.EventArgs e)
		{
			// Capturing the subtree keeps mouse events coming even when the pointer is outside the
			// window, so clicks outside it can be detected.
			Mouse.Capture(this, CaptureMode.SubTree);
		}

		private void OnMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Positions are relative to the window, so with Width 300 a click at x = -5 or x = 310
			// closes the popup.
			if (posX < 0 || posX > Width || posY < 0 || posY > Height)
				Close();
		}

		private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			var popup = (PopupWindow)HwndSource.FromHwnd(hwnd)?.RootVisual;
			if (popup != null && msg == 0x0086/*(nc activate)*/ 
				&& popup.Visibility == Visibility.Visible && popup.IsActive && !popup.IsClosing)
			{
				popup.Close();
			}

			// The handled flag is never set, so the message still gets its normal processing.
			return IntPtr.Zero;
		}

		protected override void OnSourceInitialized(System.EventArgs e)
		{
			base.OnSourceInitialized(e);

			var source = PresentationSource.FromVisual(this) as HwndSource;
			source?.AddHook(WndProc);
		}
	}
}
