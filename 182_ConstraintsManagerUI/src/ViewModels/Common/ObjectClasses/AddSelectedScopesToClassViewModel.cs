/*
 * Offers a picker for adding a set of names to one user-defined class of a given scope type. The
 * constructor stores the document and scope type before it calls Initialize, because Initialize
 * needs both to fill Items with the non-predefined scope keys of that type. Choosing a class
 * rebuilds MemberItems. The class's existing members appear unmarked, and the passed-in names it
 * lacks come first, marked for adding. MemberFilter narrows MemberItemsView by a case-insensitive
 * substring match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses
{
	public sealed class AddSelectedScopesToClassViewModel : BaseItemsViewModel<IScopeData>
	{
		private readonly ConstraintsManager.Contracts.DataModels.IConstraintDocument document;
		private readonly ScopeType scopeType;
		private string memberFilter = string.Empty;
		private ObservableCollection<ClassMemberItem> memberItems;
		private ObservableCollection<ClassMemberItem> selectedItems;

		public AddSelectedScopesToClassViewModel(IConstraintDocument document, ScopeType scopeType, IEnumerable<string> selectedItems)
		{
			Title = Resources.ViewModel_AddSelected_To_Class;
			this.document = document;
			this.scopeType = scopeType;
			Initialize(selectedItems);
		}

		public string MemberFilter
		{
			get => memberFilter;
			set => SetAndRun(ref memberFilter, value, () => { MemberItemsView.Refresh(); });
		}

		public ObservableCollection<ClassMemberItem> MemberItems
		{
			get => memberItems;
			private set => Set(ref memberItems, value);
		}

		public ICollectionView MemberItemsView { get; private set; }

		/// <summary>
		/// Having no class chosen counts as an error, so an error is reported until a target class
		/// is picked. OnCurrentItemChanged re-announces this property.
		/// </summary>
		public override bool HasErrors => CurrentItem is null || base.HasErrors;

		public override void Initialize(object options = null)
		{
			base.Initialize(options);

			memberItems = new ObservableCollection<ClassMemberItem>();
			MemberItemsView = new ListCollectionView(MemberItems);
			// An empty filter matches every name, because IndexOf with an empty string returns 0.
			// Objects that are not member items are hidden.
			MemberItemsView.Filter = objectInstance =>
			{
				if (objectInstance is ClassMemberItem item)
				{
					return item.Name.IndexOf(memberFilter, StringComparison.OrdinalIgnoreCase) >= 0;
				}

				return false;
			};
			Items = new ObservableCollectionEx<IScopeData>();

			selectedItems = new ObservableCollection<ClassMemberItem>();

			// options must be the non-null sequence of selected names that the constructor passes.
			// Every class change reuses these same objects, so a changed mark carries over when
			// switching classes.
			foreach (string item in (IEnumerable<string>)options)
			{
				selectedItems.Add(new ClassMemberItem(item, true));
			}

			// A scope type absent from the document leaves Items empty.
			if (document.Scopes.ContainsKey(scopeType))
			{
				foreach (var key in document.Scopes[scopeType].Keys)
				{
					if (!key.IsPredefined)
					{
						Items.Add(key);
					}
				}
			}
		}

		protected override void OnCurrentItemChanged()
		{
			base.OnCurrentItemChanged();

			MemberItems.Clear();
			if (CurrentItem != null && document.Scopes.ContainsKey(scopeType))
			{
				IReadOnlyList<IScopeData> scopeMembers = document.Scopes[scopeType][CurrentItem];

				// Holds the chosen class's current member names, compared case-insensitively, so a
				// selected name that differs only in case is not offered again.
				HashSet<string> nonExisingRules = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

				foreach (var scopeMember in scopeMembers)
				{
					memberItems.Add(new ClassMemberItem(scopeMember.Name, false));
					nonExisingRules.Add(scopeMember.Name);
				}

				// Walking backwards while inserting at index 0 keeps the selection's order at the
				// top. With selected A, B, C and C already a member, the list becomes A, B, then
				// the existing members.
				for (int i = selectedItems.Count - 1; i >= 0; i--)
				{
					ClassMemberItem item = selectedItems[i];
					if (!nonExisingRules.Contains(item.Name))
					{
						memberItems.Insert(0, item);
					}
				}
			}

			// The refresh applies the current filter to the rebuilt list. HasErrors is
			// re-announced because it depends on CurrentItem.
			MemberItemsView.Refresh();
			OnPropertyChanged(nameof(HasErrors));
		}

		/// <summary>
		/// One row of the member list. ToString returns the name for any plain-text display of the
		/// row.
		/// </summary>
		public class ClassMemberItem
		{
			public ClassMemberItem(string name, bool isMarkedForAdding)
			{
				Name = name;
				IsMarkedForAdding = isMarkedForAdding;
			}
			public string Name { get; set; }
			public bool IsMarkedForAdding { get; set; }

			public override string ToString()
			{
				return Name;
			}
		}
	}
}
