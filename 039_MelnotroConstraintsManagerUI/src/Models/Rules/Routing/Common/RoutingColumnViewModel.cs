/*
 * Adds a band identifier to a grid column, so a column can be matched to its band by id as well as
 * by the band name passed to the base.
 */
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;

public class RoutingColumnViewModel : ColumnViewModel
{
	public string BandId { get; }

	public RoutingColumnViewModel(string bandId, string bandName, string propertyName, string displayName, bool isVisible, int sortIndex, FixedStyle fixedStyle = FixedStyle.None)
		: base(bandName, propertyName, displayName, isVisible, sortIndex, fixedStyle)
	{
		BandId = bandId;
	}
}
