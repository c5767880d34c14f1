/*
 * Backs a dialog that names a class and splits a set of string items into members and non-members.
 * Each of the two observable lists sits behind a ListCollectionView whose filter reads the
 * matching filter text, so setting NonMemberFilter or MemberFilter only has to refresh a view. The
 * four commands move strings between the lists and then refresh both views. When name validation
 * is on, two rules check ClassName at construction and on every change. ClassMembers hands the
 * caller a copy of the final member list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.UI.Infrastructure.Validation;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses;

public sealed class EditClassViewModel : ViewModelBase
{
	/// <summary>
	/// Names already in use, compared ignoring case, so a new name "abc" clashes with an existing
	/// "ABC".
	/// </summary>
	private HashSet<string> existingNetClasses;
	private string className;
	private ObservableCollection<string> nonMemberItems;
	private ObservableCollection<string> memberItems;

	/// <summary>
	/// Add mode: chains to the naming constructor with the default class name and with name
	/// validation on. The chained body runs first and sets the edit title, then this body replaces
	/// it with the add title.
	/// </summary>
	public EditClassViewModel(
		IEnumerable<string> nonMemberItems,
		IEnumerable<string> memberItems,
		IEnumerable<string> netClasses,
		bool validateName = true)
		: this(Resources.ClassScope_DefaultName, nonMemberItems, memberItems, netClasses, true)
	{
		Title = Resources.ViewModel_AddClass;
	}

	public EditClassViewModel(
		string className,
		IEnumerable<string> nonMemberItems,
		IEnumerable<string> memberItems,
		IEnumerable<string> netClasses,
		bool validateName = true)
	{
		Title = Resources.ViewModel_EditClass;
		Initialize(className, nonMemberItems, memberItems, netClasses, validateName);
	}

	/// <summary>
	/// Builds every list, view and rule that the other members read, so it has to finish before any
	/// property or command is used.
	/// </summary>
	private void Initialize(string name,
		IEnumerable<string> nonMembers,
		IEnumerable<string> members,
		IEnumerable<string> netClasses,
		bool validateName)
	{
		this.className = name;
		this.existingNetClasses = new HashSet<string>(netClasses, StringComparer.OrdinalIgnoreCase);

		this.nonMemberItems = new ObservableCollection<string>(nonMembers);
		this.NonMemberItemsView = new ListCollectionView(this.nonMemberItems)
		{
			Filter = (objectInstance) =>
			{
				// With an empty filter text IndexOf returns 0 and every string passes; with "ab",
				// "Cab" passes and "Cba" does not. The lambda reads the field on each refresh, not
				// its value at construction.
				return objectInstance is string item
				       && item.IndexOf(nonMemberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};

		this.memberItems = new ObservableCollection<string>(members);
		this.MemberItemsView = new ListCollectionView(this.memberItems)
		{
			Filter = (objectInstance) =>
			{
				return objectInstance is string item
				       && item.IndexOf(memberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
			},
		};

		// Calling ApplyRules right after adding the rules checks the starting name at once, so a
		// blank or already used name shows as an error before the user edits anything.
		if (validateName)
		{
			this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(ClassName), Resources.ViewModel_EditNetClass_EmptyClassName, this.ValidateClassNameNotEmpty));
			this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(ClassName), Resources.ViewModel_EditNetClass_ClassAlreadyExist, this.ValidateClassNameNotUsed));
			this.ApplyRules();
		}
	}
	
	#region Properties
	public string ClassName
	{
		get => this.className;
		// Each change re-runs only the rules registered for ClassName.
		set => SetAndRun(ref this.className, value, () => this.ApplyRules(nameof(ClassName)));
	}

	/// <summary>
	/// Builds a new list on every read, so the caller gets a snapshot that later moves do not
	/// change.
	/// </summary>
	public IReadOnlyList<string> ClassMembers => this.memberItems.ToList();
	#endregion

	#region NonMemberItems
	private string nonMemberFilter = string.Empty;
	public ICollectionView NonMemberItemsView { get; set; }

	public string NonMemberFilter
	{
		get => this.nonMemberFilter;
		// A refresh is enough here because the view's filter reads this field directly.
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

	/// <summary>
	/// Each command is created on first read and cached, so every binding sees the same instance.
	/// </summary>
	public ICommand AddAllItemsCommand => this.addAllItemsCommand ?? (this.addAllItemsCommand = new SimpleCommand(this.AddAllItems));

	/// <summary>
	/// Enabled only when the selection is non-null and holds at least one item.
	/// </summary>
	public ICommand AddSelectedItemsCommand => this.addSelectedItemsCommand ?? (this.addSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.AddSelectedItems, this.CanAddSelectedItems));

	public ICommand RemoveSelectedItemsCommand => this.removeSelectedItemsCommand ?? (this.removeSelectedItemsCommand = new RelayCommand<ObservableCollection<object>>(this.RemoveSelectedItems, this.CanRemoveSelected));

	public ICommand RemoveAllItemsCommand => this.removeAllItemsCommand ?? (this.removeAllItemsCommand = new SimpleCommand(this.RemoveAllItems));
	#endregion

	#region Private methods
	private bool ValidateClassNameNotUsed(NotifyPropertyChangedBase target, string propertyName)
	{
		// Ignores both arguments and tests the current ClassName against the names in use.
		return !existingNetClasses.Contains(ClassName);
	}

	private bool ValidateClassNameNotEmpty(NotifyPropertyChangedBase target, string propertyName)
	{
		return !string.IsNullOrWhiteSpace(ClassName);
	}
	private bool CanAddSelectedItems(ObservableCollection<object> selectedItems)
	{
		return selectedItems?.Count > 0;
	}
	
	private void RemoveAllItems()
	{
		// Copies every member into the other list before clearing; clearing first would lose them.
		foreach (var item in this.memberItems)
		{
			this.nonMemberItems.Add(item);
		}

		this.memberItems.Clear();

		this.RefreshCollections();
	}

	private void RemoveSelectedItems(ObservableCollection<object> selectedItems)
	{
		// Iterates a copy of the selection, so the loop does not depend on that collection staying
		// unchanged while items move. Non-string items are skipped, and Remove drops only the
		// first equal string.
		foreach (var item in selectedItems.ToList())
		{
			if (item is string selectedItem)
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
			if (item is string selectedItem)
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
		foreach (var item in this.nonMemberItems)
		{
			this.memberItems.Add(item);
		}

		this.nonMemberItems.Clear();

		this.RefreshCollections();
	}

	/// <summary>
	/// Re-applies both filters so each view matches the current filter text after a move.
	/// </summary>
	private void RefreshCollections()
	{
		this.NonMemberItemsView.Refresh();
		this.MemberItemsView.Refresh();
	}
	#endregion
}
