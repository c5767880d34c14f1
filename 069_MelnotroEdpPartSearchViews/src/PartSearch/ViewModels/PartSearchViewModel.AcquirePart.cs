/*
 * Acquires a manufacturer part through DxpHelper.Acquire in two ways: from a part found by the
 * search, or from a vault item whose supply-chain data is loaded first. Each path stops without
 * acquiring when any required id or part data is missing.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels;
using Melnotro.Edp.Client.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using DevExpress.Mvvm;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;

public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator, ISupportServices, ISearchPanelViewModel
{
	private async Task AcquireSelectedPart(string partId, string partProviderId)
	{
		// Acquire is called only when the source guid, the selected component guid and the part
		// data are all present; otherwise the method does nothing.
		FoundPartViewModel partViewModel =
			await GetSpecificPart(partId, partProviderId);

		var sourceInfo = partViewModel?.SelectedPreviewSource;

		string sourceGuid = sourceInfo?.SourceGuid;
		ManufacturerPart? manufacturerPart = partViewModel?.Data;
		string? guid = partViewModel?.GetSelectedComponent()?.Guid;

		if (!string.IsNullOrEmpty(sourceGuid) && !string.IsNullOrEmpty(guid) && manufacturerPart != null)
		{
			DxpHelper.Acquire(sourceGuid, guid, manufacturerPart);
		}
	}

	private async Task AcquirePartFormDxp(string vaultGuid, string itemGuid, string revisionGuid)
	{
		// The vault id is compared case-insensitively with one fixed id; any other vault shows an
		// error and ends the method.
		if (!string.Equals("B7D15EC3-160A-466F-A46C-7801FE6295A7", vaultGuid, StringComparison.OrdinalIgnoreCase))
		{
			MessageBox.ShowError("Provided vault guid is not a content vault id", "Error");

			return;
		}

		var managedDesignDescriptor = new ManagedDesignComponentDescriptor( vaultGuid, itemGuid, revisionGuid);

		// A read-only supply-chain view model is built here only to load the item's part choices.
		var supplyChainViewModel = new SupplyChainViewModel_IPP(isReadOnly: true);
		supplyChainViewModel.Init(managedDesignDescriptor);
		var result = await supplyChainViewModel.LoadSupplyChainDataAsync();
		// If PartChoices is not the IPP list type, the cast gives null and no part is acquired.
		var partChoiceList = supplyChainViewModel.PartChoices as PartChoice.IPP.ViewModels.PartChoiceListViewModel_IPP;
		var firstPart = partChoiceList?.Items.FirstOrDefault();
		if(firstPart != null)
		{
			// The dynamic data task is awaited first, so Part is read only after it completes.
			await firstPart.DynamicData.GetTask();
			if ( firstPart.DynamicData.Data?.Part != null) {
				// The revision guid, not the item guid, is passed as the second id.
				DxpHelper.Acquire(vaultGuid, revisionGuid, firstPart.DynamicData.Data.Part);
			}
		}
	}

}
