/*
 * Lists class scopes from a constraint document and adds selected object scopes to a class inside
 * an undo transaction. The list methods read `document.ScopesByType` or `document.Scopes`, where
 * each `Scopes[type]` map has class scopes as keys and their member scopes as values. Both Try
 * methods first narrow a mixed selection to the non-class scopes that share the first one's type.
 * They then call `repository.UpdateClassScope` with an empty removal list. They return false and
 * change nothing when no class or nothing to add is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Physical.Helpers;

namespace ConstraintsManager.UI.Helpers
{
	public static class RuleClassHelper
	{
		public const int MaxSimpleClassCount = 30;

		/// <summary>
		/// Any count below 30 gives true: 29 classes gives true, and 30 gives false.
		/// </summary>
		public static bool ShowShortClassListForAddSelected(IList<IScopeData> classList)
		{
			return classList.Count < MaxSimpleClassCount;
		}

		public static void FillAvailableClassesForSelectedScopes(
			IConstraintDocument document,
			IList<IScopeData> classList,
			IEnumerable<IScopeData> selectedItems)
		{
			// The caller's list is cleared before it is refilled, so an empty selection leaves it
			// empty.
			classList.Clear();

			// Only the first selected item decides the scope type; the types of the other items
			// are not checked.
			var scopeType = selectedItems.FirstOrDefault()?.ScopeType;
			if (scopeType == null)
				return;

			if (document.ScopesByType.ContainsKey(scopeType.Value))
			{
				// Classes of that type that are not deleted or predefined are added, sorted by
				// name with the alphanumeric comparator.
				foreach (var classScopeData in document.ScopesByType[scopeType.Value]
					.Where(x => x.IsClass && !x.IsDeleted)
					.OrderBy(x => x.Name, PhysicalHierarchyBuilder.AlphaNumericComparator))
				{
					if (!classScopeData.IsPredefined && !classScopeData.IsDeleted)
						classList.Add(classScopeData);
				}
			}
		}

		/// <summary>
		/// Returns true only when at least one selected name is not yet a member of `classScope`.
		/// </summary>
		public static bool TryAddSelectedScopesToClass(
			IScopesRepository repository,
			IUndoManager undoManager,
			DataDomain domain,
			IConstraintDocument document,
			IScopeData classScope,
			IEnumerable<IScopeData> selectedItems)
		{
			if (classScope == null)
				return false;

			var selectedObjectsScopes = selectedItems.Where(x => !x.IsClass).ToArray();
			// A selection made only of classes gives an empty list below and returns false, so the
			// Net fallback never adds anything.
			var scopeType = selectedObjectsScopes.FirstOrDefault()?.ScopeType ?? ScopeType.Net;
			// Scopes of other types than the first are dropped: selecting two nets and one
			// component keeps only the two nets.
			var scopesList = selectedObjectsScopes.Where(scope => scope.ScopeType == scopeType).ToList();

			if (!scopesList.Any())
				return false;

			// `classScope` must be a key of the member map for the selection's type, otherwise
			// nothing is added.
			var classMemberData = document.Scopes[scopeType];
			if (!classMemberData.ContainsKey(classScope))
				return false;

			// Names compare case-insensitively, so a selected "gnd" is skipped when "GND" is
			// already a member.
			var members = new HashSet<string>(classMemberData[classScope].Select(x => x.Name), StringComparer.OrdinalIgnoreCase);
			var addedMembers = new List<string>();
			foreach (var scope in scopesList)
			{
				if (!members.Contains(scope.Name))
					addedMembers.Add(scope.Name);
			}

			if (!addedMembers.Any())
				return false;

			// The update runs inside one undo transaction, described with the class name.
			var context = ScopesModificationContext.Create(string.Format(Resources.UndoCmdDesc_AddScopesToClass, classScope.Name), domain);
			using (undoManager.StartTransaction(context))
			{
				repository.UpdateClassScope(document, classScope, addedMembers, new List<string>());
			}

			return true;
		}

		public static bool TryAddSelectedScopesToClassThruDialog(
			IScopesRepository repository,
			IUndoManager undoManager,
			DataDomain domain,
			IDialogsProvider dialogsProvider,
			IConstraintDocument document,
			IEnumerable<IScopeData> selectedItems)
		{
			var selectedObjectsScopes = selectedItems.Where(x => !x.IsClass).ToArray();
			var scopeType = selectedObjectsScopes.FirstOrDefault()?.ScopeType ?? ScopeType.Net;
			var scopeNames = selectedObjectsScopes.Where(scope => scope.ScopeType == scopeType).Select(scope => scope.Name).ToList();

			if (!scopeNames.Any())
				return false;

			IScopeData scope;
			// The dialog picks the target class through the out parameter; a false result returns
			// false without changes. Here all filtered names are passed without checking existing
			// membership.
			if (dialogsProvider.CreateAddSelectedScopesToClassDialog(document, scopeType, scopeNames, out scope))
			{
				var context = ScopesModificationContext.Create(string.Format(Resources.UndoCmdDesc_AddScopesToClass, scope), domain);
				using (undoManager.StartTransaction(context))
				{
					repository.UpdateClassScope(document, scope, scopeNames, new List<string>());
				}
			}
			else
			{
				return false;
			}

			return true;
		}

		public static IEnumerable<string> CollectClassNames(IConstraintDocument document, ScopeType classType)
		{
			return CollectClasses(document, classType).Select(c => c.Name);
		}

		/// <summary>
		/// This is a lazy iterator, so `document.Scopes` is read only when enumeration starts. It
		/// yields non-predefined, non-deleted class keys in the map's order.
		/// </summary>
		public static IEnumerable<IScopeData> CollectClasses(IConstraintDocument document, ScopeType classType)
		{
			var scopesMap = document.Scopes[classType];
			foreach (var classScopeEntry in scopesMap
				.Where(item => item.Key.IsClass && !item.Key.IsDeleted && !item.Key.IsPredefined && !item.Key.IsDeleted))
			{
				yield return classScopeEntry.Key;
			}
		}

		public static IEnumerable<string> CollectObjectsForClass(IConstraintDocument document, ScopeType scopeType, string className)
		{
			var scopesMap = document.Scopes[scopeType];
			// The class name match is ordinal and case-sensitive, unlike the membership check
			// above. Non-deleted members of every matching class are yielded.
			foreach (var classScopeEntry in scopesMap.Where(item => item.Key.IsClass && !item.Key.IsDeleted && string.Equals(item.Key.Name, className)))
			{
				foreach (var objectScope in classScopeEntry.Value.Where(s => !s.IsDeleted))
				{
					yield return objectScope.Name;
				}
			}
		}

		public static IEnumerable<string> CollectAllFromScope(IConstraintDocument document, ScopeType classType)
		{
			var scopesMap = document.Scopes[classType];
			// Only predefined, non-missing, non-deleted classes of exactly `classType` qualify.
			foreach (var classScopeEntry in scopesMap.Where(item => item.Key.ScopeType == classType && item.Key.IsClass && item.Key.IsPredefined && !item.Key.IsMissing && !item.Key.IsDeleted))
			{
				foreach (var objectScope in classScopeEntry.Value.Where(s => !s.IsDeleted))
				{
					yield return objectScope.Name;
				}

				// The loop stops after the first qualifying class, so only its members are
				// yielded; no qualifying class yields nothing.
				break;
			}
		}
	}
}
