/*
 * Builds the grid bands for differential pair routing. A fixed first band holds the selection,
 * colour and layer name columns. After it comes one band per layer stack, each with min, preferred
 * and max width and gap columns. Every column is made through GetCustomColumn as a
 * RoutingColumnViewModel, and the stack's id becomes the band id on each of its columns.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;

public class DiffPairsRoutingColumnManager
{
	public IEnumerable<ColumnBandViewModel> GetBandsWithColumns(ObservableCollection<LayerStackData> availableLayerStacks, bool isCanNotSelectLayer, bool isCanShowLayerColor, bool useImpedanceProfile)
	{
		List<ColumnBandViewModel> list = new List<ColumnBandViewModel>();
		// The first band is always present, even when there are no stacks.
		list.Add(GetFirstBandColumn(isCanNotSelectLayer, isCanShowLayerColor));
		// A null stack collection yields only the first band.
		if (availableLayerStacks != null)
		{
			foreach (LayerStackData availableLayerStack in availableLayerStacks)
			{
				string bandId = availableLayerStack.Id.ToString();
				IEnumerable<ColumnViewModel> columns = GetColumns(bandId, availableLayerStack.Name, useImpedanceProfile);
				ColumnBandViewModel item = new ColumnBandViewModel(bandId, availableLayerStack.Name, isVisible: true, 1, columns);
				list.Add(item);
			}
		}
		return list;
	}

	private ColumnBandViewModel GetFirstBandColumn(bool isCanNotSelectLayer, bool isCanShowLayerColor)
	{
		List<ColumnViewModel> list = new List<ColumnViewModel>();
		// The selection checkbox column appears only when layer selection is allowed.
		if (!isCanNotSelectLayer)
		{
			list.Add(GetCustomColumn("IsSelected", string.Empty, string.Empty, string.Empty, visible: true, 0, 30.0, isFixedSize: true, FixedStyle.None, isReadOnly: true));
		}
		if (isCanShowLayerColor)
		{
			list.Add(GetCustomColumn("LayerColor", string.Empty, string.Empty, string.Empty, visible: true, 0, 10.0, isFixedSize: true, FixedStyle.Left, isReadOnly: true));
		}
		// The layer name column is always added, after the optional checkbox and colour columns.
		// It is pinned left and fixed at 120 wide only as a minimum, since its size is not fixed.
		ColumnViewModel item = GetCustomColumn("Layers", string.Empty, string.Empty, "Layers", visible: true, 0, 120.0, isFixedSize: false, FixedStyle.Left, isReadOnly: true);
		list.Add(item);
		return new ColumnBandViewModel("Layers", string.Empty, isVisible: true, 1, list);
	}

	/// <summary>
	/// The two Preferred columns become read-only when an impedance profile is in use. The min and
	/// max columns stay editable.
	/// </summary>
	private IEnumerable<ColumnViewModel> GetColumns(string bandId, string bandName, bool useImpedanceProfile)
	{
		return new List<ColumnViewModel>
		{
			GetCustomColumn("MinimumWidth", bandId, bandName, "Min Width", visible: true, 0),
			GetCustomColumn("MinimumGap", bandId, bandName, "Min Gap", visible: true, 0),
			GetCustomColumn("PreferredWidth", bandId, bandName, "Preferred Width", visible: true, 0, 120.0, isFixedSize: false, FixedStyle.Left, useImpedanceProfile),
			GetCustomColumn("PreferredGap", bandId, bandName, "Preferred Gap", visible: true, 0, 120.0, isFixedSize: false, FixedStyle.Left, useImpedanceProfile),
			GetCustomColumn("MaximumWidth", bandId, bandName, "Max Width", visible: true, 0),
			GetCustomColumn("MaximumGap", bandId, bandName, "Max Gap", visible: true, 0)
		};
	}

	private ColumnViewModel GetCustomColumn(string columnName, string bandId, string bandName, string description = null, bool visible = false, int visualOrder = 0, double size = 120.0, bool isFixedSize = false, FixedStyle fixedStyle = FixedStyle.Left, bool isReadOnly = false)
	{
		// A null description falls back to the column name as the display text.
		return new RoutingColumnViewModel(bandId, bandName, columnName, description ?? columnName, visible, visualOrder, fixedStyle)
		{
			Size = size,
			IsFixedSize = isFixedSize,
			IsReadOnly = isReadOnly
		};
	}
}
