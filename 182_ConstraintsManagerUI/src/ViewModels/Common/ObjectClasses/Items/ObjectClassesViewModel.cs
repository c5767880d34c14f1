/*
 * Root node of the class tree, holding the scope type nodes. Classes flattens every class item
 * from every type node into one collection.
 */
using System.Collections.ObjectModel;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses.Items;

internal class ObjectClassesViewModel : BaseObjectClassViewModel
{
	public ObjectClassesViewModel()
		: base(Resources.ViewModel_Classes_All, ScopeType.NetClass)
	{
		this.ClassTypes = new ObservableCollection<ObjectClassTypeViewModel>();
	}

	public ObservableCollection<ObjectClassTypeViewModel> ClassTypes { get; }

	/// <summary>
	/// Builds a new collection on each read, keeping type order and then class order within each
	/// type, so adding to or removing from the result does not change any type node.
	/// </summary>
	public ObservableCollection<ObjectClassViewModel> Classes
	{
		get
		{
			var classes = new ObservableCollection<ObjectClassViewModel>();

			foreach (var type in this.ClassTypes)
			{
				classes.AddRange(type.Classes);
			}

			return classes;
		}
	}
}
