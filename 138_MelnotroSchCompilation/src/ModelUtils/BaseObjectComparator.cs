/*
 * Gives a new Layer3Id to every occurrence that still has the empty id and records each new id in
 * the caller's list. Occurrences that already have an id are left untouched.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.ModelUtils
{
	public static class BaseObjectComparator
	{
		#region Methods 
		public static void AssignIdsWhereTheyAreMissing<T>(IReadOnlyDictionary<Layer2Id, List<T>> baseObjectIdToOccurrences, List<Layer3Id> addedBaseObjectsOccurrencesIds) where T : BaseObjectInfo
		{
			foreach (var pair in baseObjectIdToOccurrences.Values)
			{
				foreach (var baseObjectInfo in pair)
				{
					if (baseObjectInfo.Id.Equals(Layer3Id.Empty))
					{
						baseObjectInfo.Id = Layer3Id.Create();
						// The caller's list is appended to, never cleared.
						addedBaseObjectsOccurrencesIds.Add(baseObjectInfo.Id);
					}
				}
			}
		}
		#endregion Methods 
	}
}
