using DXP;
using Melnotro.TemplateManager.ViewModels;

namespace Melnotro.TemplateManager.Views
{
	/// <summary>
	/// The templates page of the preferences: the form the host shows for TemplateManager's options
	/// page; its state is the templates view model's (WPF content is not hosted under Mono).
	/// </summary>
	public class TemplatesOptionsForm : OptionsForm
	{
		public TemplatesOptionsForm(TemplateManager templateManager)
		{
			ViewModel = new TemplatesViewModel(templateManager);
		}

		public TemplatesViewModel ViewModel { get; }

		/// <summary>
		/// What tells whether the page's options changed (TemplateManager.IsOptionsModified).
		/// </summary>
		public TemplatesViewModel GetStatusChecker() => ViewModel;

		public void Initialize()
		{
			ViewModel.OnLoaded();
		}

		public override bool GetModified() => ViewModel.GetModified();

		public override void GetStateControls() => ViewModel.GetStateControls();

		public override void SetStateControls() => ViewModel.SetStateControls();

		public override void SetDefaultState() => ViewModel.SetDefaultState();

		public override bool TryApplyFormOptions() => ViewModel.TryApplyFormOptions();
	}
}
