/*
 * Maps a Gerber settings block to its view model. A GerberX1Settings or GerberX2Settings block
 * gets the matching view model, built with the repository narrowed to IGerberSettingsRepository
 * and with this factory passed along.
 */
using System;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;
using Melnotro.PCB.Dialogs.FabricationDialog.ViewModels;

namespace Melnotro.Common.Dialogs.FabricationDialog.Factories
{
	public class FabricationDialogViewModelFactory : IGerberSettingsViewModelFactory
	{
		#region Constructors
		public FabricationDialogViewModelFactory()
		{
		}
		#endregion
		#region IGerberSettingsViewModelFactory Implementation
		public IMessenger Messenger => throw new NotImplementedException();

		public IConfigurableSectionViewModel Construct(IConfigurableSection model, IGerberSettingsRepositoryBase repository)
		{
			throw new NotImplementedException();
		}

		public IConfigurableSectionBlockViewModel Construct(IConfigurableSectionBlock model, IGerberSettingsRepositoryBase repository)
		{
			// The as cast gives null instead of throwing when the repository does not implement
			// IGerberSettingsRepository, so the view model then receives a null repository.
			var gerberSettingsRepository = repository as IGerberSettingsRepository;
			// Pattern matching tests the concrete type and binds it in one step; X1 is tested
			// before X2.
			if (model is GerberX1Settings gerberX1Settings)
			{
				return new GerberX1SettingsViewModel(gerberX1Settings, gerberSettingsRepository, this);
			}
			if (model is GerberX2Settings gerberX2Settings)
			{
				return new GerberX2SettingsViewModel(gerberX2Settings, gerberSettingsRepository, this);
			}
			throw new NotImplementedException();
		}
		#endregion
	}
}
