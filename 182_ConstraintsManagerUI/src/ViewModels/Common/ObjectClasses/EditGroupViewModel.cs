/*
 * Backs a dialog that names a group and splits scopes into members and non-members. Scopes travel
 * in ScopeWrapper objects that compare equal when they wrap equal scopes, so moving one between
 * the two observable lists finds it by scope rather than by wrapper instance. Each list sits
 * behind a ListCollectionView filtered on the scope name against the matching filter text. A
 * single rule checks GroupName at construction and on every change, and GroupMembers returns the
 * wrapped scopes of the member list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.Validation;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses;

public sealed class EditGroupViewModel : ViewModelBase
{
	/// <summary>
	/// Group names already in use, compared ignoring case.
	/// </summary>
	private HashSet<string> existingGroups;
	private string groupName;
	private ObservableCollection<ScopeWrapper> nonMemberItems;
	private ObservableCollection<ScopeWrapper> memberItems;

	/// <summary>
	/// Add mode: chains to the naming constructor with the default group name, whose body runs
	/// first and sets the edit title; this body then replaces it with the add title.
	/// </summary>
	public EditGroupViewModel(
		IEnumerable<ScopeWrapper> nonMemberItems,
		IEnumerable<ScopeWrapper> memberItems,
		IEnumerable<string> existingGroups)
		: this(Resources.GroupScope_DefaultName, nonMemberItems, memberItems, existingGroups)
	{
		Title = Resources.ViewModel_AddGroup;
	}

	public EditGroupViewModel(
		string groupName,
		IEnumerable<ScopeWrapper> nonMemberItems,
		IEnumerable<ScopeWrapper> memberItems,
		IEnumerable<string> existingGroups)
	{
		Title = Resources.ViewModel_EditGroup;
		Initialize(groupName, nonMemberItems, memberItems, existingGroups);
	}

	/// <summary>
	/// Creates the lists, views and rule that every other member reads, so it must run before any
	/// property or command is used.
	/// </summary>
	private void Initialize(string name,
		IEnumerable<ScopeWrapper> nonMembers,
		IEnumerable<ScopeWrapper> members,
		IEnumerable<string> netGroups)
	{
		this.groupName = name;
		this.existingGroups = new HashSet<string>(netGroups, StringComparer.OrdinalIgnoreCase);

		this.nonMemberItems = new ObservableCollection<ScopeWrapper>(nonMembers);
		this.NonMemberItemsView = new ListCollectionView(this.nonMemberItems)
		{
			Filter = (objectInstance) =>
			{
				// Matches on the wrapped scope's name; an empty filter text keeps every wrapper,
				// since IndexOf returns 0 for it.
				return objectInstance is ScopeWrapper item
				       && item.Name.IndexOf(nonMemberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};

		this.memberItems = new ObservableCollection<ScopeWrapper>(members);
		this.MemberItemsView = new ListCollectionView(this.memberItems)
		{
			Filter = (objectInstance) =>
			{
				return objectInstance is ScopeWrapper item
				       && item.Name.IndexOf(memberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};

		// One rule covers both conditions, so a clash and a null or empty name report the same
		// message. ApplyRules checks the starting name right away.
		this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(GroupName), Resources.ViewModel_Groups_GroupAlreadyExist, this.ValidateGroupName));
		this.ApplyRules();
	}
	
	#region Properties
	public string GroupName
	{
		get => this.groupName;
		// Each change re-runs only the rules registered for GroupName.
		set => SetAndRun(ref this.groupName, value, () => this.ApplyRules(nameof(GroupName)));
	}

	/// <summary>
	/// Unwraps each member into a new list, giving the caller a snapshot of the scopes.
	/// </summary>
	public IReadOnlyList<IScopeData> GroupMembers => this.memberItems.Select(s => s.Scope).ToList();

	/// <summary>
	/// Pairs a scope with a flag saying whether it has constraints. Equality and hash code both
	/// depend only on Scope, so two wrappers of the same scope act as one key in Remove, hash sets
	/// and dictionaries.
	/// </summary>
	public class ScopeWrapper
	{
		public ScopeWrapper(IScopeData scope, bool hasConstraints)
		{
			Scope = scope;
			HasConstraints = hasConstraints;
		}

		public IScopeData Scope { get; }

		public string Name => Scope.Name;

		public bool HasConstraints { get; }

		protected bool Equals(ScopeWrapper other)
		{
			return Equals(Scope, other.Scope);
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Requires the exact same runtime type, so an instance of a derived class is never
			// equal to a plain wrapper.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((ScopeWrapper)obj);
		}

		/// <summary>
		/// Matches Equals: wrappers of equal scopes give equal hashes, and a null scope hashes to
		/// 0.
		/// </summary>
		public override int GetHashCode()
		{
			return Scope != null ? Scope.GetHashCode() : 0;
		}
	}
	#endregion

	#region NonMemberItems
	private string nonMemberFilter = string.Empty;
	public ICollectionView NonMemberItemsView { get; set; }

	public string NonMemberFilter
	{
		get => this.nonMemberFilter;
		set => this.SetAndRun(ref this.nonMemberFilter, value, () =>
		{
			this.NonMemberItemsView.Refresh();
		});
	}
	#endregion

	#region MemberItems
	private string memberFilter = string.Empty;
	public ICollectionView MemberItemsView { get; set; }

	public string MemberFilter
	{
		get => this.memberFilter;
		set => this.SetAndRun(ref this.memberFilter, value, () =>
		{
			this.MemberItemsView.Refresh();
		});
	}
	#endregion
		
	#region Commands
	private ICommand addAllItemsCommand;
	private ICommand addSelectedItemsCommand;
	private ICommand removeSelectedItemsCommand;
	private ICommand removeAllItemsCommand;

	public ICommand AddAllItemsCommand => this.addAllItemsCommand ?? (this.addAllItemsCommand = new SimpleCommand(this.AddAllItems));

	public ICommand AddSelectedItemsCommand => this.addSelectedItemsCommand ?? (this.addSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.AddSelectedItems, this.CanAddSelectedItems));

	public ICommand RemoveSelectedItemsCommand => this.removeSelectedItemsCommand ?? (this.removeSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.RemoveSelectedItems, this.CanRemoveSelected));

	public ICommand RemoveAllItemsCommand => this.removeAllItemsCommand ?? (this.removeAllItemsCommand = new SimpleCommand(this.RemoveAllItems));
	#endregion

	#region Private methods
	private bool ValidateGroupName(NotifyPropertyChangedBase target, string propertyName)
	{
		// False when the name is in use, ignoring case, or is null or empty.
		return !existingGroups.Contains(GroupName) && !string.IsNullOrEmpty(GroupName);
	}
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
	}

	private void RemoveSelectedItems(ObservableCollection<object> selectedItems)
	{
		// Works on a copy of the selection and skips anything that is not a ScopeWrapper. Remove
		// locates the wrapper by scope equality, taking the first match.
		foreach (var item in selectedItems.ToList())
		{
			if (item is ScopeWrapper selectedItem)
			{
				this.nonMemberItems.Add(selectedItem);
				this.memberItems.Remove(selectedItem);
			}
		}

		this.RefreshCollections();
	}

	private void AddSelectedItems(ObservableCollection<object> selectedItems)
	{
		foreach (var item in selectedItems.ToList())
		{
			if (item is ScopeWrapper selectedItem)
			{
				this.nonMemberItems.Remove(selectedItem);
				this.memberItems.Add(selectedItem);
			}
		}

		this.RefreshCollections();
	}

	private bool CanRemoveSelected(ObservableCollection<object> selectedItems)
	{
		return selectedItems?.Count > 0;
	}

	private void AddAllItems()
	{
		// Copies every non-member into the member list before clearing, since clearing first would
		// lose them.
		foreach (var item in this.nonMemberItems)
		{
			this.memberItems.Add(item);
		}

		this.nonMemberItems.Clear();

		this.RefreshCollections();
	}

	private void RefreshCollections()
	{
		this.NonMemberItemsView.Refresh();
		this.MemberItemsView.Refresh();
	}
	#endregion
}
