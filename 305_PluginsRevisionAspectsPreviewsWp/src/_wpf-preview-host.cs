/*
 * Shows a preview inside a WinForms UserControl, swapping between a WPF ElementHost for
 * IWpfPreview previews and the manager's own preview control for all others. The constructor
 * creates a PreviewManagerEx bound back to this host, so the manager calls SetPreview whenever it
 * shows or clears a view. The host also answers SimModel requests left unfilled with a new simple
 * preview model and view. Dispose releases the manager, element host and content control once.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using VaultExplorer.Common.RevisionAspects.Classes;
using VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews;


namespace Plugins.RevisionAspects.Previews.Wpf;


internal sealed class PreviewHost : IDisposable
{
	public PreviewHost(ElementHost? elementHost = null)
	{
		this.elementHost = elementHost ?? new();
		this.elementHost.Dock = DockStyle.Fill;
		// The manager holds this host and calls back into it from ShowView and Reset.
		previewManager = new(this);
		previewManager.CreatePreviewRequested += this.OnCreatePreviewRequested;
		previewControl = previewManager.GetControl();
		previewControl.Dock = DockStyle.Fill;
	}

	public PreviewManagerEx Manager
	{
		get
		{
			return previewManager;
		}
	}

	public Control Content
	{
		get
		{
			return contentHost;
		}
	}

	public ElementHost ElementHost
	{
		get
		{
			return elementHost;
		}
	}

	public void Dispose()
	{
		if (!isDisposed)
		{
			isDisposed = true;
			previewManager.Dispose();
			if (!elementHost.IsDisposed && !elementHost.Disposing)
			{
				elementHost.Dispose();
			}
			if (!contentHost.IsDisposed && !contentHost.Disposing)
			{
				contentHost.Dispose();
			}
		}
	}

	public void SetPreview(IPreview? preview)
	{
		// Layout is suspended around the clear and the re-add, so it runs once; the finally block
		// resumes it even when SetPreviewCore throws.
		Content.SuspendLayout();
		try
		{
			Content.Controls.Clear();
			SetPreviewCore(preview);
		}
		finally
		{
			Content.ResumeLayout(true);
		}
	}


	private void OnCreatePreviewRequested(object? sender, PreviewManagerEx.CreatePreviewRequestedEventArgs e)
	{
		// Fills only requests that have no preview yet and are for SimModel.
		if (e.Preview is not null || e.Type is not PreviewType.SimModel)
		{
			return;
		}
		SimModelSimplePreviewModel previewModel = new();
		SimModelSimplePreview view = new()
		{
			DataContext = previewModel
		};
		previewModel.ViewContent = view;
		e.Preview = previewModel;
	}


	private void SetPreviewCore(IPreview? preview)
	{
		// The previous WPF view is detached first; the view content must be a WPF UIElement, or
		// the cast throws.
		elementHost.Child = null;
		if (preview is IWpfPreview wpfPreview)
		{
			previewControl.Parent = null;
			contentHost.Controls.Add(elementHost);
			elementHost.Child = (System.Windows.UIElement)wpfPreview.GetView().ViewContent;
			elementHost.Parent = contentHost;
			return;
		}
		// A null or non-WPF preview shows the manager's own control.
		contentHost.Controls.Add(previewControl);
		previewControl.Parent = contentHost;
	}


	private readonly Control previewControl;
	private readonly Control contentHost = new UserControl();
	private readonly ElementHost elementHost;
	private readonly PreviewManagerEx previewManager;
	/// <summary>
	/// Makes a second Dispose call do nothing.
	/// </summary>
	private bool isDisposed;
}
