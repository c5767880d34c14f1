/*
 * A scope type node in the class tree. On top of the name and scope type kept by the base class,
 * it holds only a list of class items filled by its owner.
 */
using System.Collections.ObjectModel;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Helpers;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses.Items;

public class ObjectClassTypeViewModel : BaseObjectClassViewModel
{
	public ObservableCollection<ObjectClassViewModel> Classes { get; } = new ObservableCollection<ObjectClassViewModel>();

	public ObjectClassTypeViewModel(string name, ScopeType scopeType)
		: base(name, scopeType)
	{
	}
}
