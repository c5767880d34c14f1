/*
 * Watches mouse input aimed at a hosted Win32 window and passes each relevant message code, with
 * the attached event listener, to WinFormsMessageFilter.ProcessMouseMessage. Listening is on while
 * PopupMenuManager reports an open popup or HwndHostEventProvider has listeners, and off
 * otherwise; both providers' change events re-run that check. Subscribe tries SetHookForWH_MOUSE
 * and falls back to SetHookForWH_MOUSE_LL. Hook callbacks forward directly on the host's
 * dispatcher thread, or queue the call there with BeginInvoke from any other thread. Dispose or
 * the finalizer detaches the events and removes both hooks, and later change notifications are
 * ignored.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Internal;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.Xpf.Bars.Native
{
	public partial class HwndHostMouseListener : IDisposable
	{
		/// <summary>
		/// Being thread-static, each thread keeps its own delegate chain and its own registration
		/// with the layout manager, so a layout pass only reaches handlers added on that thread.
		/// </summary>
		[ThreadStatic]
		static EventHandler layoutUpdated;
		[ThreadStatic]
		static EventHandler staticOnLayoutUpdated;

		delegate IntPtr HookDelegate(int nCode, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// The hook delegates and their GCHandles live in fields; Unsubscribe frees each handle
		/// only if it is allocated.
		/// </summary>
		HookDelegate hookedMethod;
		HookDelegate hookedMethod_ll;
		GCHandle gch_hookedMethod;
		GCHandle gch_hookedMethod_ll;

		EventHandler onOpenedPopupsChanged;

		bool isAlive = true;
		bool isListening;
		IntPtr hwndHostPtr = IntPtr.Zero;
		IntPtr hwndHostHookHandle = IntPtr.Zero;
		IntPtr hwndHostHookHandleLL = IntPtr.Zero;
		IntPtr desktopPtr;

		readonly HwndHost hwndHost;
		readonly EventListenerDecorator eventListener;

		/// <summary>
		/// Reads HwndHost's non-public _hwnd field through a getter built once by reflection and
		/// shared by all instances.
		/// </summary>
		static readonly Func<HwndHost, HandleRef> GetHwndHostPtr = ReflectionHelper.CreateFieldGetter<HwndHost, HandleRef>(typeof(HwndHost), "_hwnd", BindingFlags.NonPublic | BindingFlags.Instance);

		HwndHostMouseListener(HwndHost hwndHost, EventListenerDecorator eventListener)
		{
			this.hwndHost = hwndHost;
			this.eventListener = eventListener;
			this.desktopPtr = this.GetDesktopPtr();
			this.onOpenedPopupsChanged = new EventHandler(this.OnOpenedPopupsChanged);
			PopupMenuManager.OpenedPopupsChanged += this.onOpenedPopupsChanged;
			HwndHostEventProvider.HasListenersChanged += this.onOpenedPopupsChanged;
			// Running the check once at construction matches the initial listening state to popups
			// already open or listeners already present.
			OnOpenedPopupsChanged(null, EventArgs.Empty);
		}
		[SecuritySafeCritical]
		IntPtr GetDesktopPtr()
		{
			return GetDesktopWindow();
		}
		public static HwndHostMouseListener Create(HwndHost hwndHost, EventListenerDecorator eventListener)
		{
			// A null host yields a null listener rather than an exception, so callers must check
			// the result.
			if (hwndHost == null) return null;
			return new HwndHostMouseListener(hwndHost, eventListener);
		}
		static event EventHandler LayoutUpdated
		{
			add
			{
				// The first add on a thread seeds the chain with an empty lambda, so
				// StaticOnLayoutUpdated never meets null even after every real handler is removed.
				// It also registers a single static handler with the layout manager, which remove
				// never unregisters.
				if (layoutUpdated == null)
				{
					layoutUpdated = (a, b) => { };
					staticOnLayoutUpdated = new EventHandler(StaticOnLayoutUpdated);
					ContextLayoutManagerHelper.AddLayoutUpdatedHandler(staticOnLayoutUpdated);
				}
				layoutUpdated += value;
			}
			remove { layoutUpdated -= value; }
		}
		static void StaticOnLayoutUpdated(object sender, EventArgs e)
		{
			layoutUpdated(sender, e);
		}
		void ReleaseUnmanagedResources()
		{
			// Clearing isAlive first makes any change event that arrives during or after teardown
			// return at once instead of starting to listen again.
			isAlive = false;
			PopupMenuManager.OpenedPopupsChanged -= onOpenedPopupsChanged;
			HwndHostEventProvider.HasListenersChanged -= onOpenedPopupsChanged;
			LayoutUpdated -= OnHwndHostLayoutUpdated;
			Unsubscribe();
		}
		public void Dispose()
		{
			ReleaseUnmanagedResources();
			// Stops the finalizer from repeating the teardown.
			GC.SuppressFinalize(this);
		}
		~HwndHostMouseListener()
		{
			ReleaseUnmanagedResources();
		}
		void OnOpenedPopupsChanged(object sender, EventArgs e)
		{
			if (!isAlive) return;
			if (PopupMenuManager.IsAnyPopupOpened || HwndHostEventProvider.HasListeners)
			{
				this.StartListening();
			}
			else
			{
				this.StopListening();
			}
		}
		[SecuritySafeCritical]
		void OnHwndHostLayoutUpdated(object sender, EventArgs e)
		{
			this.TrySubscribe(false);
		}
		void StartListening()
		{
			this.isListening = true;
			this.TrySubscribe(true);
		}
		void StopListening()
		{
			this.isListening = false;
			this.Unsubscribe();
			// With the handle cleared, Subscribe returns early until a handle is stored again.
			this.hwndHostPtr = IntPtr.Zero;
		}
		[SecuritySafeCritical]
		void Subscribe()
		{
			if (hwndHostPtr == IntPtr.Zero || !isListening)
			{
				return;
			}
			WindowChromeWorker.ModifyStyleInternal(this.hwndHostPtr, WindowStyles.OVERLAPPED, WindowStyles.CLIPCHILDREN);
			// The low-level hook is tried only if the thread hook fails. If both fail, a nonzero
			// last Win32 error is thrown as Win32Exception, and an error of zero leaves the
			// listener silently without hooks.
			if (!this.SetHookForWH_MOUSE() && !this.SetHookForWH_MOUSE_LL())
			{
				int error = Marshal.GetLastWin32Error();
				if (error != 0)
					throw new Win32Exception(error);
			}
		}
		[SecuritySafeCritical]
		void Unsubscribe()
		{
			UnhookWindowsHookEx(ref hwndHostHookHandle);
			if (gch_hookedMethod.IsAllocated)
				gch_hookedMethod.Free();
			UnhookWindowsHookEx(ref hwndHostHookHandleLL);
			if (gch_hookedMethod_ll.IsAllocated)
				gch_hookedMethod_ll.Free();
		}
		[SecuritySafeCritical]
		IntPtr WH_MOUSEHook(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// lParam points to a MOUSEHOOKSTRUCT. The message is forwarded only when
			// IsChildHwndHost accepts its target window.
			MOUSEHOOKSTRUCT mouseHookStruct = (MOUSEHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MOUSEHOOKSTRUCT));
			if (IsChildHwndHost(mouseHookStruct.hwnd))
			{
				int int32wParam = HwndHostMouseListener.IntPtrToInt32(wParam);
				if (this.hwndHost.Dispatcher.CheckAccess())
				{
					WinFormsMessageFilter.ProcessMouseMessage(int32wParam, IntPtr.Zero, eventListener);
				}
				else
				{
					this.hwndHost.Dispatcher.BeginInvoke(new Action(() => {
						WinFormsMessageFilter.ProcessMouseMessage(int32wParam, IntPtr.Zero, eventListener);
					}));
				}
			}
			// The message is always passed on, so other hooks in the chain still receive it.
			return CallNextHookEx(hwndHostHookHandle, nCode, wParam, lParam);
		}
		[SecuritySafeCritical]
		IntPtr WH_MOUSE_LLHook(int code, IntPtr wParam, IntPtr lParam)
		{
			// Following the hook contract, a negative code is passed on without being examined.
			if (code >= 0)
			{
				int int32wParam = HwndHostMouseListener.IntPtrToInt32(wParam);
				// Three message codes are skipped here and never forwarded.
				if (int32wParam != 512 && int32wParam != 522 && int32wParam != 526) 
				{
					IntPtr windowUnderCursor = WpfNotifyIconNativeMethods.GetWindowUnderCursor();
					// The low-level hook is not tied to a window, so the window under the cursor
					// is compared with the stored host handle.
					if (windowUnderCursor == this.hwndHostPtr)
					{
						if (this.hwndHost.Dispatcher.CheckAccess())
						{
							WinFormsMessageFilter.ProcessMouseMessage(int32wParam, IntPtr.Zero, eventListener);
						}
						else
						{
							this.hwndHost.Dispatcher.BeginInvoke(new Action(() => {
								WinFormsMessageFilter.ProcessMouseMessage(int32wParam, IntPtr.Zero, eventListener);
							}));
						}
					}
				}
			}
			return CallNextHookEx(hwndHostHookHandleLL, code, wParam, lParam);
		}
		static int IntPtrToInt32(IntPtr intPtr)
		{
			// The cast truncates the 64-bit value; for example, a wParam of 0x201 gives 513.
			return (int)intPtr.ToInt64();
		}

		/// <summary>
		/// The fields are declared in the native order, so Marshal.PtrToStructure can copy the
		/// native block into them field by field.
		/// </summary>
		private struct MOUSEHOOKSTRUCT
		{
			public POINT pt;

			public IntPtr hwnd;

			public uint wHitTestCode;

			public IntPtr dwExtraInfo;
		}

		[DllImport("USER32.dll", EntryPoint = "CallNextHookEx", CharSet = CharSet.Auto)]
		protected static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "GetParent", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("User32.dll", EntryPoint = "GetAncestor")]
		static extern IntPtr GetAncestor(IntPtr hwnd, int gaFlags);

		[DllImport("User32.dll", EntryPoint = "GetDesktopWindow")]
		static extern IntPtr GetDesktopWindow();
	}
}
