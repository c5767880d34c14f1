/*
 * Builds the grouped list of layer filter choices that a rule editor shows, with an option to add
 * one entry per impedance profile after the layer entries. Each public method replaces
 * LayerFilterItemsList with a new list and fills it from the private builders. It then returns the
 * WPF default collection view over that list, grouped on each item's GroupName property. The
 * property keeps the list from the last call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Melnotro.ConstraintsManager.UI.Models.ComponentSources;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;

public class LayerFilterManager
{
	public List<IComponentSource> LayerFilterItemsList { get; private set; }

	public ICollectionView GetLayerFilterItems(ConstraintsViewType constraintsViewType, bool isAdvancedRule)
	{
		// A new list on every call gives a new default view; GetDefaultView hands back the same
		// cached view for the same list, so reusing the old list would stack a second GroupName
		// grouping on it.
		LayerFilterItemsList = new List<IComponentSource>();
		LayerFilterItemsList.AddRange(GetGroupLayerItems(constraintsViewType, isAdvancedRule));
		ICollectionView defaultView = CollectionViewSource.GetDefaultView(LayerFilterItemsList);
		defaultView.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
		return defaultView;
	}

	public ICollectionView GetLayerFilterItemsWithImpedance(ObservableCollection<ImpedanceProfile> availableImpedanceProfiles, ConstraintsViewType constraintsViewType, bool isAdvancedRule)
	{
		LayerFilterItemsList = new List<IComponentSource>();
		LayerFilterItemsList.AddRange(GetGroupLayerItems(constraintsViewType, isAdvancedRule));
		// Profile items are added after the layer items, so the "Layers" group comes before the
		// "Impedance" group.
		LayerFilterItemsList.AddRange(GetImpedanceProfileItems(availableImpedanceProfiles));
		ICollectionView defaultView = CollectionViewSource.GetDefaultView(LayerFilterItemsList);
		defaultView.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
		return defaultView;
	}

	private IList<IComponentSource> GetImpedanceProfileItems(ObservableCollection<ImpedanceProfile> availableImpedanceProfiles)
	{
		const string ImpedanceGroupName = "Impedance";
		List<IComponentSource> list = new List<IComponentSource>();
		// A null profile collection gives an empty list, so the view then holds only the layer
		// entries.
		if (availableImpedanceProfiles != null)
		{
			foreach (ImpedanceProfile availableImpedanceProfile in availableImpedanceProfiles)
			{
				BaseComponentSource componentSource = new BaseComponentSource(availableImpedanceProfile.Name, ImpedanceGroupName);
				list.Add(componentSource);
			}
		}
		return list;
	}

	private IList<IComponentSource> GetGroupLayerItems(ConstraintsViewType constraintsViewType, bool isAdvancedRule)
	{
		const string GroupName = "Layers";
		List<IComponentSource> list = new List<IComponentSource>();
		list.Add(new BaseComponentSource("All Layers", GroupName));
		// "Top/Middle/Bottom" is offered for the Design or Constraints view type, or for any rule
		// that is not advanced. For example, an advanced rule in another view type gets only "All
		// Layers" and "Layer Specific".
		if (constraintsViewType == ConstraintsViewType.Design || constraintsViewType == ConstraintsViewType.Constraints || !isAdvancedRule)
		{
			list.Add(new BaseComponentSource("Top/Middle/Bottom", GroupName));
		}
		list.Add(new BaseComponentSource("Layer Specific", GroupName));
		return list;
	}
}
