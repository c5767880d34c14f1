/*
 * COM-visible adapter that shows a PreviewHost's WinForms content as an external form inside a
 * native parent window. Preview-state calls are forwarded to the host's PreviewManagerEx, and
 * selection-manager calls go to the same manager. Window-lifecycle calls reparent the content
 * control through Win32 SetParent and also show, hide, size and focus it. SupportsServiceImpl
 * answers which service names the adapter implements.
 */
using DXP;

using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Objects;
using VaultExplorer.Common.RevisionAspects.Utils;
using VaultExplorer.Common.Wpf.Utils;


namespace Plugins.RevisionAspects.Previews.Wpf;


/// <summary>
/// Members are exposed through IDispatch, and late-bound callers reach them by the DispId numbers
/// given on each method.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public sealed class PreviewRevisionAspectAdapter : SupportService, IExternalForm, IEDesignData_PreviewFrame, IView, Rt_Schematic.IModelEditorSelectionManagerController
{
#pragma warning disable IDE1006 // Стили именования
	[DispId(1980)]
	public void SetState_PreviewForReleasedFile(object argVault, string argDItemRevisionGUID, string argFilePath, int argFileType)
	{
		// argVault must be an IEDMS_Vault, or the cast throws; argFileType is cast straight to the
		// released-file-type enum.
		previewHost.Manager.SetState((IEDMS_Vault)argVault, argFilePath, argDItemRevisionGUID, (TULB_ReleasedFileType)argFileType);
	}

	[DispId(2882)]
	public void SetState_Preview(string argFilePath, string argModelName)
	{
		previewHost.Manager.SetStatePreview(argFilePath, argModelName, string.Empty);
	}

	[DispId(49)]
	public void SetParentWindow(IExternalFormHolder argParentWindow)
	{
		// A null holder counts as detaching, which tears down the preview host for good.
		ParentWindow = argParentWindow;
		if (ParentWindow is null)
		{
			ParentWindowDestroyed();
			previewHost.Dispose();
		}
	}

	[DispId(50)]
	public void ParentWindowCreated()
	{
		// With no holder or a zero parent handle, the content stays hidden and unattached.
		if (ParentWindow is null)
		{
			Hide();
			return;
		}
		IntPtr hParent = Utils.ToIntPtr(IExternalFormHolderHelper.GetParentWindow(ParentWindow));
		if (hParent == IntPtr.Zero)
		{
			Hide();
			return;
		}
		// The native handle is reparented before the content is made visible.
		WindowsAPI.SetParent(ContentHost.Handle, hParent);
		Show();
	}

	[DispId(51)]
	public void ParentWindowDestroyed()
	{
		Hide();
		// Hidden first, then reparented to no window, which detaches it from the native parent.
		WindowsAPI.SetParent(ContentHost.Handle, IntPtr.Zero);
	}

	[DispId(52)]
	public void GetBounds(ref int left, ref int top, ref int width, ref int height)
	{
		// Copies the content control's Bounds into the four ref parameters.
		Rectangle bounds = ContentHost.Bounds;
		left = bounds.Left;
		top = bounds.Top;
		width = bounds.Width;
		height = bounds.Height;
	}

	[DispId(53)]
	public string GetCaption()
	{
		return ContentHost.Text;
	}

	[DispId(54)]
	public nint GetHandle()
	{
		return ContentHost.Handle;
	}

	[DispId(58)]
	public void Show()
	{
		ContentHost.Visible = true;
	}

	[DispId(55)]
	public void Hide()
	{
		ContentHost.Visible = false;
	}

	[DispId(56)]
	public void SetBounds(int argLeft, int argTop, int argWidth, int argHeight)
	{
		ContentHost.SetBounds(argLeft, argTop, argWidth, argHeight);
	}

	[DispId(57)]
	public void SetFocus()
	{
		// Focus is requested only when the control is visible, enabled and able to take focus.
		if (ContentHost.Visible && ContentHost.Enabled && ContentHost.CanFocus)
		{
			ContentHost.Focus();
		}
	}

	[DispId(59)]
	public void FocusFirstTabStop()
	{
		// The fallback applies when the element host has no WinForms parent, has no WPF child, or
		// its child already has focus or contains keyboard focus.
		if (previewHost.ElementHost.Parent is not Control || previewHost.ElementHost.Child is not { IsFocused: false, IsKeyboardFocusWithin: false } child)
		{
			SetFocus();
			return;
		}
		// A failure to focus the child is only logged.
		if (!child.TryFocusDirectChild())
		{
			Logger.Debug($"Cannot focus {GetType().Name} content!");
		}
	}

	[DispId(523487)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void SetManager(object argManager)
	{
		// argManager must implement the selection-manager interface, or the cast throws.
		previewHost.Manager.SetSelectionManager((Rt_Schematic.IModelEditorSelectionManager)argManager);
	}

	[DispId(523488)]
	public void ResetManager()
	{
		previewHost.Manager.ResetSelectionManager();
	}
#pragma warning restore IDE1006 // Стили именования

	protected override bool SupportsServiceImpl(string argServiceName)
	{
		// The pattern binds tighter than ||, so exactly these three names match, and any other
		// name is left to the base class.
		return argServiceName is
			"EDesignData_PreviewFrame" or
			"ExternalForm" or
			"ModelEditorSelectionManagerController" ||
			base.SupportsServiceImpl(argServiceName);
	}

	/// <summary>
	/// Always null.
	/// </summary>
	public object ViewContent => null;

	private Control ContentHost => previewHost.Content;
	private IExternalFormHolder? ParentWindow { get; set; }


	private readonly PreviewHost previewHost = new();
}
