/*
 * Edits the document's object classes as a tree and records the changes for a caller to read
 * afterwards. Initialize builds one root group holding a node per scope type, ordered by type and
 * skipping BusSignalMembership. Each node holds that type's classes that are neither deleted nor
 * missing. Commands add, rename and delete classes: additions and removals are kept in two lists,
 * while renames and member changes are read back from each class's IsModified flag. The Get
 * methods turn this state into maps keyed by each class's source scope data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.ObjectClasses.Items;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses
{
	public class ClassExplorerViewModel : ViewModelBase
	{
		private readonly IConstraintDocument document;
		private readonly IRepository repository;
		private BaseObjectClassViewModel currentItem;
		private ObjectClassesViewModel allClassesGroup;

		/// <summary>
		/// Holds deleted classes that existed before this session. A class created and deleted in
		/// the same session is kept out of this list.
		/// </summary>
		private List<ObjectClassViewModel> removeItems = new List<ObjectClassViewModel>();
		/// <summary>
		/// Holds classes created here, in creation order, so GetAddedItems can report them with
		/// their members.
		/// </summary>
		private List<ObjectClassViewModel> addedItems = new List<ObjectClassViewModel>();

		private ICommand addClassCommand;
		private ICommand renameClassCommand;
		private ICommand endRenameClassCommand;
		private ICommand deleteClassCommand;
		private ICommand selectCurrentItemCommand;
		private ICommand validateNameCommand;

		public ClassExplorerViewModel(IConstraintDocument document, IRepository repository)
			: base(null)
		{
			this.document = document;
			this.repository = repository;

			Initialize();
		}

		/// <summary>
		/// Item that are displaying in treeView
		/// </summary>
		public ObservableCollection<BaseObjectClassViewModel> AllClasses { get; private set; }

		public BaseObjectClassViewModel CurrentItem
		{
			get
			{
				return currentItem;
			}
			set
			{
				// Leaving a class while its name is being edited ends the edit and reverts a
				// clashing name before the selection moves.
				if ((currentItem is not null) && currentItem.IsEditingName)
				{
					currentItem.IsEditingName = false;
					TryApplyName();
				}

				Set(ref currentItem, value);
				// This ends editing on the newly selected item. A caller that wants rename mode
				// must therefore set CurrentItem first, as AddClass does.
				UpdateContentBaseOnCurrentItem();
			}
		}

		public ICommand AddClassCommand =>
			addClassCommand ??= new SimpleCommand(AddClass, CanAddClass);

		public ICommand RenameClassCommand =>
			renameClassCommand ??= new SimpleCommand(RenameClass, CanRenameClass);

		public ICommand EndRenameClassCommand =>
			endRenameClassCommand ??= new SimpleCommand(EndRenameClass);

		public ICommand DeleteClassCommand =>
			deleteClassCommand ??= new SimpleCommand(DeleteClass, CanDeleteClass);


		public ICommand SelectCurrentItemCommand =>
			selectCurrentItemCommand ??=
				new RelayCommand<object>(SelectCurrentItem);


		public ICommand ValidateNameCommand =>
			validateNameCommand ??= new SimpleCommand(TryApplyName);

		private void TryApplyName()
		{
			if (currentItem is ObjectClassViewModel objectClass)
			{
				// Sibling names leave out the edited class itself, matched by reference, and
				// compare case-insensitively. Renaming to "pumps" beside an existing "Pumps"
				// restores the name from the source scope data.
				HashSet<string> existingNames = new HashSet<string>(objectClass.Parent.Classes
					.Where(x => !ReferenceEquals(x, currentItem))
					.Select(x => x.ClassName), StringComparer.OrdinalIgnoreCase);

				if (existingNames.Contains(objectClass.ClassName))
				{
					objectClass.ClassName = objectClass.GetSourceObject().Name;
				}
			}
		}

		private void EndRenameClass()
		{
			if (CurrentItem != null)
			{
				CurrentItem.IsEditingName = false;
			}
		}

		private void SelectCurrentItem(object selectedItem)
		{
			BaseObjectClassViewModel item = selectedItem as BaseObjectClassViewModel;
			CurrentItem = item;
		}

		private void DeleteClass()
		{
			if (CurrentItem is ObjectClassViewModel item)
			{
				// A class added and removed in one session is simply forgotten, so it appears in
				// neither GetAddedItems nor GetRemovedItems.
				if (addedItems.Contains(item))
				{
					addedItems.Remove(item);
				}
				else
				{
					removeItems.Add(item);
				}

				item.Parent.Classes.Remove(item);
			}
		}

		private bool CanDeleteClass()
		{
			if (CurrentItem == null)
			{
				return false;
			}

			// The exact-type check rules out the type nodes and the root group. Predefined classes
			// cannot be deleted either. CanRenameClass applies the same rule.
			return
				CurrentItem.GetType() == typeof(ObjectClassViewModel)
				&& !CurrentItem.IsPredefined;
		}

		private bool CanRenameClass()
		{
			if (CurrentItem == null)
			{
				return false;
			}

			return
				CurrentItem.GetType() == typeof(ObjectClassViewModel)
				&& !CurrentItem.IsPredefined;
		}

		private void RenameClass()
		{
			if (CurrentItem == null)
			{
				return;
			}

			CurrentItem.IsEditingName = true;
		}

		private bool CanAddClass()
		{
			if (CurrentItem == null)
			{
				return false;
			}

			// Adding is allowed on a scope type node, which becomes the parent, or on a class
			// node, whose parent receives the new sibling. The root group and any other type are
			// refused.
			Type t = CurrentItem.GetType();

			if (t == typeof(ObjectClassTypeViewModel))
			{
				return
				true;
			}

			if (t == typeof(ObjectClassViewModel))
			{
				return
				true;
			}

			return false;
		}

		private void AddClass()
		{
			ObjectClassTypeViewModel parent;
			ScopeType scopeType;

			if (currentItem is ObjectClassTypeViewModel item)
			{
				scopeType = item.ScopeType;
				parent = item;
			}
			else if (currentItem is ObjectClassViewModel objectClass)
			{
				scopeType = objectClass.ScopeType;
				parent = objectClass.Parent;
			}
			else
			{
				return;
			}

			var scopeData = repository.Scopes.CreateClassScope(scopeType, parent.Classes.Select(x => x.Name).ToList());
			// CheckExistingName is handed to the new class so it can look up names across all
			// classes of its scope type.
			ObjectClassViewModel newObjectClass = new ObjectClassViewModel(document, scopeData, parent, repository, CheckExistingName);

			parent.Classes.Add(newObjectClass);
			addedItems.Add(newObjectClass);

			// Selection and rename mode are deferred to the UI dispatcher at Background priority,
			// after the add has been made. RenameClass must run after the CurrentItem assignment,
			// because that assignment ends editing.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new System.Action(
				() =>
				{
					CurrentItem = newObjectClass;
					RenameClass();
				}));
		}

		private bool CheckExistingName(string className, ScopeType scopeType)
		{
			// Matches case-insensitively among classes of the given scope type only, so equal
			// names under different scope types do not clash.
			HashSet<string> allClasses = new HashSet<string>(
				allClassesGroup.Classes.Where(objectClass=>objectClass.ScopeType== scopeType).Select(item => item.Name),
				StringComparer.OrdinalIgnoreCase);

			return allClasses.Contains(className);
		}

		private void UpdateContentBaseOnCurrentItem()
		{
			EndRenameClass();
		}

		private void Initialize()
		{
			this.AllClasses = new ObservableCollection<BaseObjectClassViewModel>();

			allClassesGroup = new ObjectClassesViewModel();

			foreach (var scopeTypeKV in document.Scopes.OrderBy(pair => pair.Key))
			{
				if (scopeTypeKV.Key == ScopeType.BusSignalMembership)
				{
					continue;
				}

				// The node label is the localized scope type name followed by the classes suffix
				// from the resources.
				ObjectClassTypeViewModel classType =
					new ObjectClassTypeViewModel(LocalizationHelper.GetLocalizedString(scopeTypeKV.Key) + " " + Resources.ViewModel_ScopeType_Classes, scopeTypeKV.Key);

				foreach (var classAndMembers in scopeTypeKV.Value)
				{
					var scopeData = classAndMembers.Key;
					// Deleted or missing scope data gets no node, so it can be neither edited nor
					// reported.
					if (scopeData.IsDeleted || scopeData.IsMissing)
					{
						continue;
					}
					ObjectClassViewModel itemClass = new ObjectClassViewModel(document, scopeData, classType, repository, CheckExistingName);

					classType.Classes.Add(itemClass);
				}

				allClassesGroup.ClassTypes.Add(classType);
			}

			AllClasses.Add(allClassesGroup);
		}

		public Dictionary<IScopeData, string[]> GetAddedItems()
		{
			Dictionary<IScopeData, string[]> result = new Dictionary<IScopeData, string[]>();

			foreach (ObjectClassViewModel item in addedItems)
			{
				result.Add(item.GetSourceObject(), item.ClassMembers.ToArray());
			}

			return result;
		}

		public Dictionary<IScopeData, string> GeRenamedItems()
		{
			Dictionary<IScopeData, string> result = new Dictionary<IScopeData, string>();

			foreach (ObjectClassViewModel item in allClassesGroup.Classes.Where(x => x.IsModified))
			{
				IScopeData scopeItem = item.GetSourceObject();
				// Only a name change beyond letter case counts. A class whose source is "Valves"
				// and whose ClassName is now "VALVES" is left out.
				if (!string.Equals(scopeItem.Name, item.ClassName, StringComparison.OrdinalIgnoreCase))
				{
					result.Add(scopeItem, item.ClassName);
				}
			}

			return result;
		}

		public List<IScopeData> GetRemovedItems()
		{
			// Entries whose source object is null are dropped.
			return removeItems.Select(x => x.GetSourceObject()).Where(x => x != null).ToList();
		}

		public Dictionary<IScopeData, string[]> GetModifiedItems()
		{
			Dictionary<IScopeData, string[]> result = new Dictionary<IScopeData, string[]>();

			// Unlike GeRenamedItems, this includes every class flagged as modified, whatever
			// changed, each with its full current member list.
			foreach (ObjectClassViewModel item in allClassesGroup.Classes.Where(x => x.IsModified))
			{
				IScopeData scopeItem = item.GetSourceObject();
				result.Add(scopeItem, item.ClassMembers.ToArray());
			}

			return result;
		}
	}
}
