/*
 * Keeps modifications in one flat list and in per-kind lists, and sorts them lazily. Adding only
 * marks the lists as needing a sort. The Modifications property or ModificationsByKind sorts on
 * its next read. The full list is ordered by each kind's slot in
 * ChangeManagerUtils.ModificationOrder and then by details text. Per-kind lists are ordered by
 * details text alone. UnsortedModifications returns the flat list without sorting it.
 */
using System.Collections.Generic;
using DXP;
using static DXP.Utils;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
	internal class ModificationList
	{
		private InterfaceList<IModification> modifications;
		private Dictionary<TModificationKind, InterfaceList<IModification>> modificationsByKind;
		/// <summary>
		/// One flag per kind that has a list, kept in step with modificationsByKind; both
		/// dictionaries gain their keys together.
		/// </summary>
		private Dictionary<TModificationKind, bool> needSortingByKind;
		private bool needSorting;
		private static int[] modificationOrder;
		public ModificationList()
		{
			modifications = new InterfaceList<IModification>();
			modificationsByKind = new Dictionary<TModificationKind, InterfaceList<IModification>>();
			needSortingByKind = new Dictionary<TModificationKind, bool>();
			needSorting = false;
		}
		private static int[] ModificationOrder
		{
			get
			{
				if (modificationOrder == null)
				{
					// Built once on first use as the inverse of
					// ChangeManagerUtils.ModificationOrder: that table lists the kinds slot by
					// slot, and this one maps a kind's value to its slot. It covers every kind's
					// value; a kind the order does not list takes slot 0.
					modificationOrder = new int[(int)TModificationKindConsts.Last + 1];
					for (int slot = 0; slot < ChangeManagerUtils.ModificationOrder.Length; slot++)
					{
						modificationOrder[(int)ChangeManagerUtils.ModificationOrder[slot]] = slot;
					}
				}
				return modificationOrder;
			}
		}
		private static int CompareModificationObjects(IModification modification1, IModification modification2)
		{
			int result = 0;
			// A null on either side counts as equal, so nulls keep no defined place in the order.
			if (modification1 != null && modification2 != null)
			{
				// Example: kinds in slots 2 and 5 give -1. When the slots are equal, the details
				// strings are compared with null treated as empty, so "R2" sorts before "R10"
				// under the alphanumeric compare.
				result = ModificationList.ModificationOrder[(int)modification1.GetModificationKind()].CompareTo(ModificationList.ModificationOrder[(int)modification2.GetModificationKind()]);
				if (result == 0)
				{
					result = AlphaNumericComparator.Compare(StringUtils.Unnull(((global::Changes.Interfaces.IModification2)modification1).GetModificationDetails()), StringUtils.Unnull(((global::Changes.Interfaces.IModification2)modification2).GetModificationDetails()));
				}
			}
			return result;
		}
		private static int CompareModificationObjectsSameKind(IModification modification1, IModification modification2)
		{
			if (modification1 != null && modification2 != null)
			{
				return AlphaNumericComparator.Compare(StringUtils.Unnull(((global::Changes.Interfaces.IModification2)modification1).GetModificationDetails()), StringUtils.Unnull(((global::Changes.Interfaces.IModification2)modification2).GetModificationDetails()));
			}
			return 0;
		}
		public void Add(IModification aModification)
		{
			// Adding the first item leaves the list unsorted-free. Any later add marks the full
			// list for sorting.
			needSorting = modifications.Count > 0;
			modifications.Add(aModification);
			TModificationKind modificationKind = aModification.GetModificationKind();
			if (!modificationsByKind.TryGetValue(modificationKind, out InterfaceList<IModification> value))
			{
				InterfaceList<IModification> newList = new InterfaceList<IModification>();
				newList.Add(aModification);
				value = newList;
				modificationsByKind.Add(modificationKind, value);
				needSortingByKind.Add(modificationKind, false);
			}
			else
			{
				value.Add(aModification);
				// A kind's list needs sorting once it holds at least two items.
				needSortingByKind[modificationKind] = value.Count > 1;
			}
		}
		/// <summary>
		/// Removing an item keeps the order of the rest, so no sort flag changes.
		/// </summary>
		public void Remove(IModification modificationToRemove)
		{
			if (modificationsByKind.TryGetValue(modificationToRemove.GetModificationKind(), out InterfaceList<IModification> value))
			{
				value.Remove(modificationToRemove);
			}
			modifications.Remove(modificationToRemove);
		}
		public List<IModification> Modifications
		{
			get
			{
				if (needSorting)
				{
					// The flag is cleared before sorting, so a list with one item is not checked
					// again.
					needSorting = false;
					if (modifications.Count > 1)
					{
						modifications.Sort(CompareModificationObjects);
					}
				}
				// Returns the internal list itself, so changes made by callers change this
				// collection's contents.
				return modifications;
			}
		}
		public InterfaceList<IModification> UnsortedModifications => modifications;
		public InterfaceList<IModification> ModificationsByKind(TModificationKind kind)
		{
			if (!modificationsByKind.TryGetValue(kind, out InterfaceList<IModification> value))
			{
				// An unknown kind gets an empty list that is registered here. Later Add calls then
				// append to the same instance that was returned.
				value = new InterfaceList<IModification>();
				modificationsByKind.Add(kind, value);
				needSortingByKind.Add(kind, false);
			}
			else if (needSortingByKind[kind])
			{
				if (value.Count > 1)
				{
					value.Sort(CompareModificationObjectsSameKind);
				}
				needSortingByKind[kind] = false;
			}
			return value;
		}
		public int ModificationsByKindCount(TModificationKind kind)
		{
			// Counts items without sorting and without creating an entry for an unknown kind.
			if (!modificationsByKind.TryGetValue(kind, out InterfaceList<IModification> value))
			{
				return 0;
			}
			return value.Count;
		}
		public void SetState_Used()
		{
			// Iterates the flat list, so every held modification of every kind is flagged.
			foreach (IModification modification in modifications)
			{
				modification.SetUsed(true);
			}
		}
		public void SetState_NotUsed()
		{
			foreach (IModification modification in modifications)
			{
				modification.SetUsed(false);
			}
		}
	}
}
