/*
 * Wraps one scope as an editable class item in the tree. The constructor asks the helper for the
 * objects in the class and for all objects of that scope type, then splits them into members and
 * the rest. Each list sits behind a filtered, sorted view, and the move commands shift strings
 * between the lists, refresh both views and mark the item modified. ClassName checks a rename,
 * throwing on bad input, and for a new scope also renames it in the repository.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses.Items;

public class ObjectClassViewModel : BaseObjectClassViewModel
{
	private readonly IScopeData scopeData;
	private readonly IRepository repository;
	private readonly Func<string, ScopeType, bool> checkExistingFunc;

	/// <summary>
	/// A predefined scope gets its display name in angle brackets, so a scope named "X" shows as
	/// "&lt;X&gt;". Members are stored in an array, so the helper query runs once and both Except
	/// and Initialize read the same set. Except yields each remaining object only once.
	/// </summary>
	public ObjectClassViewModel(
		IConstraintDocument document,
		IScopeData scopeData,
		ObjectClassTypeViewModel parent,
		IRepository repository,
		Func<string, ScopeType, bool> checkExistingFunc)
		: base(scopeData.IsPredefined ? "<" + scopeData.Name + ">" : scopeData.Name, scopeData.ScopeType)
	{
		this.scopeData = scopeData;
		this.repository = repository;
		this.checkExistingFunc = checkExistingFunc;
		this.Parent = parent;
		var members = RuleClassHelper.CollectObjectsForClass(document, scopeData.ScopeType, scopeData.Name).ToArray();
		var nonMembers = RuleClassHelper.CollectAllFromScope(document, scopeData.ScopeType).Except(members);
		Initialize(nonMembers, members);
	}

	/// <summary>
	/// Replaces both lists and both views each time it is called.
	/// </summary>
	public void Initialize(IEnumerable<string> nonMembers, IEnumerable<string> members)
	{
		this.nonMemberItems = new ObservableCollection<string>(nonMembers);
		this.NonMemberItemsView = new ListCollectionView(this.nonMemberItems)
		{
			Filter = (objectInstance) =>
			{
				return objectInstance is string item
				       && item.IndexOf(nonMemberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};
		// An empty property name sorts by the string itself, so the view lists the items in
		// ascending order whatever order they are added in.
		this.NonMemberItemsView.SortDescriptions.Add(new SortDescription(string.Empty, ListSortDirection.Ascending));

		this.memberItems = new ObservableCollection<string>(members);
		this.MemberItemsView = new ListCollectionView(this.memberItems)
		{
			Filter = (objectInstance) =>
			{
				return objectInstance is string item
				       && item.IndexOf(memberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};
		this.MemberItemsView.SortDescriptions.Add(new SortDescription(string.Empty, ListSortDirection.Ascending));
	}

	public ObjectClassTypeViewModel Parent { get; private set; }

	#region Properties
	public override bool IsPredefined => this.scopeData.IsPredefined;
	public IScopeData ScopeData => scopeData;

	public IReadOnlyList<string> ClassMembers => this.memberItems.ToList();

	/// <summary>
	/// Reads and writes Name, so for a predefined scope it returns the bracketed name.
	/// </summary>
	public string ClassName
	{
		get => Name;
		set
		{
			// Blank and taken names are rejected with ArgumentException before anything changes.
			// With no check function, only blank names are rejected.
			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException(Resources.ViewModel_EditNetClass_EmptyClassName);
			}

			if (checkExistingFunc?.Invoke(value, ScopeType) ?? false)
			{
				throw new ArgumentException(Resources.ViewModel_EditNetClass_ClassAlreadyExist);
			}

			Name = value;

			// The repository is updated only for a scope marked new; for other scopes only the
			// view model's name changes.
			if (this.scopeData.IsNew)
			{
				repository.Scopes.UpdateScopeName(this.ScopeData, value);
			}

			IsModified = true;

			// ClassName has no field of its own, so its change is announced here explicitly.
			OnPropertyChanged(nameof(ClassName));
		}
	}

	public string NonMemberFilter
	{
		get => this.nonMemberFilter;
		set => this.SetAndRun(ref this.nonMemberFilter, value, () =>
		{
			this.NonMemberItemsView.Refresh();
		});
	}

	public string MemberFilter
	{
		get => this.memberFilter;
		set => this.SetAndRun(ref this.memberFilter, value, () =>
		{
			this.MemberItemsView.Refresh();
		});
	}

	public ICollectionView NonMemberItemsView { get; set; }
	public ICollectionView MemberItemsView { get; set; }
	#endregion

	#region Commands
	private ICommand addAllItemsCommand;
	private ICommand addSelectedItemsCommand;
	private ICommand removeSelectedItemsCommand;
	private ICommand removeAllItemsCommand;
	private ObservableCollection<string> nonMemberItems;
	private ObservableCollection<string> memberItems;
	private string nonMemberFilter = string.Empty;
	private string memberFilter = string.Empty;

	public ICommand AddAllItemsCommand => this.addAllItemsCommand ?? (this.addAllItemsCommand = new SimpleCommand(this.AddAllItems));

	public ICommand AddSelectedItemsCommand => this.addSelectedItemsCommand ?? (this.addSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.AddSelectedItems, this.CanAddSelectedItems));

	public ICommand RemoveSelectedItemsCommand => this.removeSelectedItemsCommand ?? (this.removeSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.RemoveSelectedItems, this.CanRemoveSelected));

	public ICommand RemoveAllItemsCommand => this.removeAllItemsCommand ?? (this.removeAllItemsCommand = new SimpleCommand(this.RemoveAllItems));
	#endregion

	#region Public methods
	/// <summary>
	/// Get the wrapped source object.
	/// </summary>
	/// <returns>Object definition that is wrapped in the view model</returns>
	public override IScopeData GetSourceObject()
	{
		return this.scopeData;
	}
	#endregion

	#region Private methods
	private bool CanAddSelectedItems(ObservableCollection<object> selectedItems)
	{
		return selectedItems?.Count > 0;
	}

	private void RemoveAllItems()
	{
		foreach (var item in this.memberItems)
		{
			this.nonMemberItems.Add(item);
		}

		this.memberItems.Clear();

		this.RefreshCollections();

		// Every move command sets the modified flag after refreshing, even when nothing moved.
		IsModified = true;
	}

	private void RemoveSelectedItems(ObservableCollection<object> selectedItems)
	{
		// Iterates a copy of the selection and skips non-strings; Remove drops only the first
		// equal string.
		foreach (var item in selectedItems.ToList())
		{
			if (item is string selectedItem)
			{
				this.nonMemberItems.Add(selectedItem);
				this.memberItems.Remove(selectedItem);
			}
		}

		this.RefreshCollections();

		IsModified = true;
	}

	private void AddSelectedItems(ObservableCollection<object> selectedItems)
	{
		foreach (var item in selectedItems.ToList())
		{
			if (item is string selectedItem)
			{
				this.nonMemberItems.Remove(selectedItem);
				this.memberItems.Add(selectedItem);
			}
		}

		this.RefreshCollections();

		IsModified = true;
	}

	private bool CanRemoveSelected(ObservableCollection<object> selectedItems)
	{
		return selectedItems?.Count > 0;
	}

	private void AddAllItems()
	{
		foreach (var item in this.nonMemberItems)
		{
			this.memberItems.Add(item);
		}

		this.nonMemberItems.Clear();

		this.RefreshCollections();

		IsModified = true;
	}

	private void RefreshCollections()
	{
		this.NonMemberItemsView.Refresh();
		this.MemberItemsView.Refresh();
	}

	/// <summary>
	/// Runs when IsEditingName changes, so bindings reread both names as editing starts or ends.
	/// </summary>
	protected override void UpdateDependentProperties()
	{
		this.OnPropertyChanged(nameof(ClassName));
		this.OnPropertyChanged(nameof(Name));
	}
	#endregion
}
