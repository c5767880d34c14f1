using Melnotro.Controls.Wpf;
using RT_Workspace;

namespace Melnotro.TemplateManager.ViewModels
{
	/// <summary>
	/// A template row of the templates page (TemplatesViewModel's grids): the template's identity
	/// read from its ITemplateInfo, with the state the page sets on it (its vault's name, the
	/// lifecycle state, the default flag and the shown path of a server template).
	/// </summary>
	public class TemplateInfoViewModel : NotifyPropertyChangedBase
	{
		private readonly ITemplateInfo templateInfo;
		private string templatePath;
		private string locationName;
		private string revisionState;
		private string revisionStateHtmlColor;
		private bool isDefault;
		private bool isVaultConnected;

		public TemplateInfoViewModel(ITemplateInfo templateInfo)
		{
			this.templateInfo = templateInfo;
			Location = templateInfo.Source() == TTemplateSource.tsServer ? TemplateLocation.Server : TemplateLocation.Local;
			// A server template has no file: its path is built from its vault folders when shown.
			templatePath = Location == TemplateLocation.Local ? templateInfo.FullFileName() : string.Empty;
		}

		public ITemplateInfo GetTemplateInfo() => templateInfo;

		public TTemplateKind Kind => templateInfo.Kind();
		public string SubKind => templateInfo.SubKind();
		public string DisplayName => templateInfo.DisplayName();
		public string Description => templateInfo.Description();
		public TemplateLocation Location { get; }
		public string VaultGUID => templateInfo.VaultGUID();
		public string ItemGUID => templateInfo.ItemGUID();
		public string ItemHRID => templateInfo.ItemHRID();
		public string RevisionGUID => templateInfo.ItemRevisionGUID();
		public string RevisionHRID => templateInfo.ItemRevisionHRID();
		public string RevisionStateGUID => templateInfo.ItemRevisionStateGUID();
		public string FolderGUID => templateInfo.FolderGUID();
		public bool IsApplicable => templateInfo.IsApplicable();

		public string TemplatePath { get => templatePath; set => Set(ref templatePath, value); }
		public string LocationName { get => locationName; set => Set(ref locationName, value); }
		public string RevisionState { get => revisionState; set => Set(ref revisionState, value); }
		public string RevisionStateHtmlColor { get => revisionStateHtmlColor; set => Set(ref revisionStateHtmlColor, value); }
		public bool IsDefault { get => isDefault; set => Set(ref isDefault, value); }
		public bool IsVaultConnected { get => isVaultConnected; set => Set(ref isVaultConnected, value); }
	}
}
