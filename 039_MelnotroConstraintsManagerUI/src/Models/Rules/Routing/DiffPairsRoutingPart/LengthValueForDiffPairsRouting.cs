/*
 * Wraps one length cell of the differential pair routing grid. Reads and writes go through the
 * supplied delegates, and the cell carries its stack and column names along with the layer data it
 * belongs to. The layer type is copied from that data once, in the constructor.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;

public class LengthValueForDiffPairsRouting : NotifyPropertyChangedBase
{
	private readonly Action<LengthValue> funcSet;

	private readonly Func<LengthValue> funcGet;

	public LengthValue LengthValue
	{
		get
		{
			return funcGet();
		}
		set
		{
			// The value is compared with the getter's current result, so an unchanged value raises
			// no notification.
			if (LengthValue != value)
			{
				// With no setter delegate nothing is stored. The notification is still raised, and
				// the getter's value stays the same.
				funcSet?.Invoke(value);
				OnPropertyChanged("LengthValue");
			}
		}
	}

	public string StackName { get; }

	public string StackId { get; }

	public LayerTypeEnum LayerType { get; }

	public DiffPairsRoutingColumnNames DiffPairsRoutingColumnNames { get; }

	public DiffPairsRoutingByLayerData DiffPairsRoutingByLayerData { get; }

	public LengthValueForDiffPairsRouting(string stackId, string stackName, DiffPairsRoutingColumnNames diffPairsRoutingColumnNames, DiffPairsRoutingByLayerData diffPairsRoutingByLayerData, Func<LengthValue> funcGet, Action<LengthValue> funcSet)
	{
		StackName = stackName;
		StackId = stackId;
		DiffPairsRoutingColumnNames = diffPairsRoutingColumnNames;
		LayerType = diffPairsRoutingByLayerData.LayerType;
		DiffPairsRoutingByLayerData = diffPairsRoutingByLayerData;
		this.funcSet = funcSet;
		this.funcGet = funcGet;
	}

	public override string ToString()
	{
		return GetCurrentValueString();
	}

	private string GetCurrentValueString()
	{
		return LengthValue.ToString("ND");
	}
}
