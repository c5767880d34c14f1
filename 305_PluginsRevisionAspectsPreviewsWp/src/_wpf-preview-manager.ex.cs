/*
 * Extends PreviewManager so that the owning PreviewHost controls how previews appear. For
 * SimModel, the preview comes from CreatePreviewRequested subscribers, with the base class as
 * fallback. ShowView passes every preview to the host and calls the base only for non-WPF
 * previews. Reset with a blank message also clears the host's content.
 */
using VaultExplorer.Common.RevisionAspects.Classes;
using VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews;


namespace Plugins.RevisionAspects.Previews.Wpf;


internal sealed class PreviewManagerEx : PreviewManager
{
	/// <summary>
	/// Starts with an empty handler, so CreatePreview can raise the event without a null check.
	/// </summary>
	public event EventHandler<CreatePreviewRequestedEventArgs> CreatePreviewRequested = (o, e) => { };

	public PreviewManagerEx(PreviewHost viewHost)
	{
		this.viewHost = viewHost;
	}

	public override void Reset(string errorMessage = "")
	{
		base.Reset(errorMessage);
		// A non-blank error message leaves the host's current content in place.
		if (string.IsNullOrWhiteSpace(errorMessage))
		{
			viewHost?.SetPreview(null);
		}
	}

	protected override IPreview CreatePreview(PreviewType previewType)
	{
		if (viewHost is null || previewType is not PreviewType.SimModel)
		{
			return base.CreatePreview(previewType);
		}

		CreatePreviewRequestedEventArgs e = new(previewType);
		CreatePreviewRequested(this, e);
		// If no subscriber set a preview, the base class creates one.
		return e.Preview ?? base.CreatePreview(previewType);
	}

	protected override void ShowView(IPreview? preview)
	{
		viewHost?.SetPreview(preview);
		if (preview is not IWpfPreview)
		{
			base.ShowView(preview);
		}
	}


	internal class CreatePreviewRequestedEventArgs : EventArgs
	{
		public CreatePreviewRequestedEventArgs(PreviewType type)
		{
			Type = type;
		}

		public PreviewType Type { get; }
		public IPreview? Preview { get; set; }
	}


	private readonly PreviewHost viewHost;
}
