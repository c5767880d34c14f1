/*
 * Drives a dialog that assigns a male and a female part to an inline connector entry. Each select
 * command opens the component browser, and a confirmed pick sets the shown name and stores the
 * browser result in an InlineConnectorPartSelectorResult. Applying is allowed only when the base
 * allows it and that result reports IsValid; cancelling drops the result, so GetResult then
 * returns null.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SystemDesign.Common.Contracts;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI.Context;
using Melnotro.Designer.SystemDesign.UI.Models;
using Melnotro.Designer.SystemDesign.UI.Models.InlineConnector;
using Melnotro.Designer.SystemDesign.UI.Properties;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.InlineConnector
{
	[ViewModel(DialogType.InlineConnector)]
	public sealed class InlineConnectorViewModel : DialogItemsViewModel<InlineConnectionEntry>
	{
		public override string AcceptButtonContent { get; } = Resources.ApplyButtonText;

		public override int AcceptButtonMinWidth { get; } = 75;

		public override int CancelButtonMinWidth { get; } = 75;

		public InlineConnectorViewModel()
		{
			Title = Resources.AssignPartsToInlineConnectorPopupTitle;
		}

		/// <summary>
		/// Filled by MEF composition through the Import attribute; both browse methods call it
		/// directly, so composition must happen before either command runs.
		/// </summary>
		[Import]
		private IComponentBrowser componentBrowser;

		private InlineConnectorPartSelectorResult result;

		private string malePart;
		public string MalePart
		{
			get => malePart;
			set => SetAndNotify(ref malePart, value);
		}

		private string femalePart;
		public string FemalePart
		{
			get => femalePart;
			set => SetAndNotify(ref femalePart, value);
		}

		private InlineConnectionEntry entry;

		public InlineConnectionEntry Entry
		{
			get => entry;
			set => SetAndNotify(ref entry, value);
		}

		public override void Initialize(object parameters)
		{
			// A fresh result on every opening keeps parts picked in an earlier session from
			// carrying over; Entry becomes null when parameters is not an InlineConnectionEntry.
			result = new InlineConnectorPartSelectorResult();
			Items.Clear();
			MalePart = null;
			FemalePart = null;
			Entry = parameters as InlineConnectionEntry;
			ItemsView.Refresh();
		}

		private ICommand _selectMalePartCommand;
		public ICommand SelectMalePartCommand =>
			_selectMalePartCommand ?? (_selectMalePartCommand = new SimpleCommand(BrowseMalePart));

		private ICommand _selectFemalePartCommand;
		public ICommand SelectFemalePartCommand =>
			_selectFemalePartCommand ?? (_selectFemalePartCommand = new SimpleCommand(BrowseFemalePart));

		private void BrowseMalePart()
		{
			// If the browser returns false, the shown name and the stored result both keep their
			// previous values.
			if (!componentBrowser.Browse(out ComponentBrowserResult browserResult))
			{
				return;
			}
			MalePart = browserResult.Name;
			result.MalePart = browserResult;
		}

		private void BrowseFemalePart()
		{
			if (!componentBrowser.Browse(out ComponentBrowserResult browserResult))
			{
				return;
			}
			FemalePart = browserResult.Name;
			result.FemalePart = browserResult;
		}

		protected override bool CanApplyChanges(object args)
		{
			// The null-conditional check covers the state after CancelChanges, where result is
			// null and applying is refused.
			return base.CanApplyChanges(args) && result?.IsValid == true;
		}

		protected override void ApplyChanges(object args)
		{
			base.ApplyChanges(args);
		}

		protected override void CancelChanges(object args)
		{
			result = null;
			base.CancelChanges(args);
		}

		public override object GetResult()
		{
			return result;
		}
	}
}
