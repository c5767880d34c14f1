using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DevExpress.Xpf.Bars.Native
{
	/// <summary>
	/// The hook half of the listener: taking the hosted window's handle, setting and removing the
	/// mouse hooks, and telling whether a window belongs to the hosted one.
	/// </summary>
	public partial class HwndHostMouseListener
	{
		const int WH_MOUSE = 7;
		const int WH_MOUSE_LL = 14;
		const int GA_PARENT = 1;

		/// <summary>
		/// Takes the host's current handle. On a forced call, or when the host has made a new
		/// window since, the hooks are set anew on it. While listening, each layout pass checks
		/// the handle again, so a host whose window comes later (or is remade) is hooked then.
		/// </summary>
		[SecuritySafeCritical]
		void TrySubscribe(bool force)
		{
			if (!isAlive || !isListening) return;
			if (force)
			{
				LayoutUpdated -= OnHwndHostLayoutUpdated;
				LayoutUpdated += OnHwndHostLayoutUpdated;
			}
			IntPtr handle = GetHwndHostPtr(hwndHost).Handle;
			if (!force && handle == hwndHostPtr) return;
			Unsubscribe();
			hwndHostPtr = handle;
			Subscribe();
		}
		/// <summary>
		/// A hook for the thread that owns the hosted window; false when there is no such thread
		/// or Win32 refuses the hook.
		/// </summary>
		[SecuritySafeCritical]
		bool SetHookForWH_MOUSE()
		{
			int processId;
			int threadId = GetWindowThreadProcessId(hwndHostPtr, out processId);
			if (threadId == 0) return false;
			hookedMethod = WH_MOUSEHook;
			gch_hookedMethod = GCHandle.Alloc(hookedMethod);
			hwndHostHookHandle = SetWindowsHookEx(WH_MOUSE, hookedMethod, IntPtr.Zero, threadId);
			if (hwndHostHookHandle != IntPtr.Zero) return true;
			gch_hookedMethod.Free();
			return false;
		}
		/// <summary>The system-wide low-level hook; false when Win32 refuses it.</summary>
		[SecuritySafeCritical]
		bool SetHookForWH_MOUSE_LL()
		{
			hookedMethod_ll = WH_MOUSE_LLHook;
			gch_hookedMethod_ll = GCHandle.Alloc(hookedMethod_ll);
			IntPtr module = Marshal.GetHINSTANCE(typeof(HwndHostMouseListener).Module);
			hwndHostHookHandleLL = SetWindowsHookEx(WH_MOUSE_LL, hookedMethod_ll, module, 0);
			if (hwndHostHookHandleLL != IntPtr.Zero) return true;
			gch_hookedMethod_ll.Free();
			return false;
		}
		/// <summary>Removes the hook the handle names, if any, and clears the handle.</summary>
		[SecuritySafeCritical]
		static void UnhookWindowsHookEx(ref IntPtr hookHandle)
		{
			if (hookHandle == IntPtr.Zero) return;
			UnhookWindowsHookEx(hookHandle);
			hookHandle = IntPtr.Zero;
		}
		/// <summary>
		/// Whether the window is the hosted window or lies inside it: its parents are walked up to
		/// the desktop.
		/// </summary>
		[SecuritySafeCritical]
		bool IsChildHwndHost(IntPtr hwnd)
		{
			if (hwndHostPtr == IntPtr.Zero) return false;
			while (hwnd != IntPtr.Zero && hwnd != desktopPtr)
			{
				if (hwnd == hwndHostPtr) return true;
				hwnd = GetAncestor(hwnd, GA_PARENT);
			}
			return false;
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", SetLastError = true)]
		static extern IntPtr SetWindowsHookEx(int idHook, HookDelegate lpfn, IntPtr hMod, int dwThreadId);

		[DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", SetLastError = true)]
		static extern bool UnhookWindowsHookEx(IntPtr hhk);

		[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
		static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
	}
}
