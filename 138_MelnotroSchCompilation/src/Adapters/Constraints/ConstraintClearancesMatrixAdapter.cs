/*
 * Adapts a clearances matrix, a list of from-scope adapters each holding to-scope adapters, and
 * converts it into a ClearancesMatrixAdapter of scope and rule adapters. Adding or removing a
 * from-scope goes to the IConstraintsDataEditor first. Only on success does it notify via
 * RegisterConstraintsDataChange and update the local list. Protected virtual members let
 * subclasses change the editor calls, how adapters are created, which constraints convert and when
 * a scope collapses to "All".
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.DataModel.RT_SchConstraintsManager;
using Melnotro.Sch.SignalCreator.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using RT_SchConstraintsManager;


namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
	public class ConstraintClearancesMatrixAdapter : ISchConstraintClearancesMatrix
	{
		protected readonly DocumentFlattenedAdapter OwnerDocumentAdapter;
		protected readonly IConstraintsDataEditor ConstraintsDataEditor;
		protected readonly Action RegisterConstraintsDataChange;

		/// <summary>
		/// Owned list of from scopes; exposed read-only through FromScopeAdapters and mutated only
		/// by the add and remove methods.
		/// </summary>
		private readonly List<ConstraintClearancesMatrixFromScopeAdapter> fromScopeAdapters;

		public IReadOnlyList<ConstraintClearancesMatrixFromScopeAdapter> FromScopeAdapters => fromScopeAdapters;

		protected ConstraintClearancesMatrixAdapter(List<ConstraintClearancesMatrixFromScopeAdapter> fromScopeAdapters, DocumentFlattenedAdapter ownerDocumentAdapter,
			IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
		{
			this.fromScopeAdapters = fromScopeAdapters;
			this.OwnerDocumentAdapter = ownerDocumentAdapter;
			ConstraintsDataEditor = constraintsDataEditor;
			RegisterConstraintsDataChange = registerConstraintsDataChange;
		}

		/// <summary>
		/// Builds the from-scope adapters from the stored matrix through the collector, passing
		/// along the map of object adapters by id.
		/// </summary>
		public static ConstraintClearancesMatrixAdapter CreateWithCollectingSubAdapters(IConstraintClearancesMatrix constraintClearancesMatrix, DocumentFlattenedAdapter ownerDocumentAdapter,
			IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
		{
			return new ConstraintClearancesMatrixAdapter(ConstraintClearancesMatrixFromScopeAdaptersCollector.Collect(constraintClearancesMatrix.ConstraintClearancesMatrixFromScopes,
				ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, constraintObjectAdaptersMap), ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
		}

		/// <summary>
		/// Builds one scope adapter per distinct key and one rule adapter per convertible
		/// constraint, then sorts both lists. Lookups go through a dictionary keyed by object id,
		/// so instances are shared. For example, from scopes for objects A and B that both have a
		/// to scope for A yield two scope adapters, and A's instance serves in both its from and to
		/// roles.
		/// </summary>
		public ClearancesMatrixAdapter ToClearancesMatrixAdapter(IConstraintsData constraintsData)
		{
			// Created lazily by the local function; stays null when there are no from scopes,
			// which the check after the loop handles.
			Dictionary<Guid, ClearancesMatrixScopeAdapter> itemIdToScopeAdapter = null;
			ClearancesMatrixScopeAdapter GetClearancesMatrixScopeAdapter(ConstraintClearancesMatrixScopeAdapter constraintScopeAdapter)
			{
				itemIdToScopeAdapter ??= new Dictionary<Guid, ClearancesMatrixScopeAdapter>();

				//Workaround for UDM, because when we are in this context, we know All is all scopes and are we supposed to populate with all ConstraintObjectAdapters
				bool shouldBeAllScopeInUdmContext = ShouldBeAllScopeInUdmContext(constraintScopeAdapter);
				// Scopes without an object adapter all share the Guid.Empty key and so one scope
				// adapter; the All case below reuses that key.
				Guid itemId = constraintScopeAdapter.ConstraintObjectAdapter?.ObjectId ?? Guid.Empty;
				if (shouldBeAllScopeInUdmContext)
				{
					itemId = Guid.Empty;
				}

				if (!itemIdToScopeAdapter.TryGetValue(itemId, out var clearancesMatrixScopeAdapter))
				{
					string name = constraintScopeAdapter.GetName();
					uint itemType = constraintScopeAdapter.GetItemType();
					if (shouldBeAllScopeInUdmContext)
					{
						// The All scope is named "All" with item type 0 whatever the underlying
						// scope reports.
						name = "All";
						itemType = 0;
					}
					itemIdToScopeAdapter.Add(itemId, clearancesMatrixScopeAdapter = new ClearancesMatrixScopeAdapter(Layer3Id.Create(), OwnerDocumentAdapter, name, itemType));
				}

				return clearancesMatrixScopeAdapter;
			}

			// Passes the lookup function in so each rule's scope references resolve to the same
			// shared scope adapters.
			ClearancesMatrixRuleAdapter GetClearancesMatrixRuleAdapter(ConstraintClearancesMatrixConstraintAdapter constraintAdapter) => constraintAdapter.ToClearancesMatrixRuleAdapter(GetClearancesMatrixScopeAdapter);

			List<ClearancesMatrixScopeAdapter> scopeAdapters = new List<ClearancesMatrixScopeAdapter>();
			List<ClearancesMatrixRuleAdapter> ruleAdapters = new List<ClearancesMatrixRuleAdapter>();

			foreach (ConstraintClearancesMatrixFromScopeAdapter fromScopeAdapter in fromScopeAdapters)
			{
				ClearancesMatrixScopeAdapter constraintScopeFromAdapter = GetClearancesMatrixScopeAdapter(fromScopeAdapter);
				foreach (ConstraintClearancesMatrixToScopeAdapter toScopeAdapter in fromScopeAdapter.ToScopeAdapters)
				{
					ClearancesMatrixScopeAdapter constraintScopeToAdapter = GetClearancesMatrixScopeAdapter(toScopeAdapter);
					Guid toScopeConstraintSetId = toScopeAdapter.ConstraintSetId;
					// An empty set id means the to scope's own constraint adapters are converted;
					// otherwise rules come from the referenced constraint set.
					if (toScopeConstraintSetId == Guid.Empty)
					{
						ruleAdapters.AddRange(GetConvertibleConstraintAdaptersFrom(toScopeAdapter).Select(GetClearancesMatrixRuleAdapter));
					}
					else
					{
						// A set that is missing or not a clearances-matrix set yields no rules for
						// this pair; constraints of other types inside the set are skipped as
						// well.
						IConstraintClearancesMatrixSet constraintClearancesMatrixSet = constraintsData.ConstraintSets.FirstOrDefault(constraintSet => constraintSet.ObjectId == toScopeConstraintSetId) as IConstraintClearancesMatrixSet;
						if (constraintClearancesMatrixSet != null)
						{
							foreach (IConstraint constraint in constraintClearancesMatrixSet.Constraints)
							{
								if (constraint is IConstraintClearancesMatrixConstraint clearancesMatrixConstraint)
								{
									// Each rule is tagged "constraintId#toScopeId", so one set
									// constraint referenced from two to scopes gives two distinct
									// strings.
									string constraintThatShouldBeWrapped = $"{clearancesMatrixConstraint.ObjectId}#{toScopeAdapter.ObjectId}";
									ruleAdapters.Add(ClearancesMatrixRuleAdapter.FromConstraint(clearancesMatrixConstraint, constraintThatShouldBeWrapped, OwnerDocumentAdapter, constraintScopeFromAdapter, constraintScopeToAdapter));
								}
							}
						}
					}
				}
			}

			if (itemIdToScopeAdapter != null)
			{
				scopeAdapters.AddRange(itemIdToScopeAdapter.Values.ToList());
			}

			// Sorting makes the output order independent of dictionary enumeration and traversal
			// order.
			scopeAdapters.Sort(Comparisons.ClearancesMatrixScopeAdapterComparison);
			ruleAdapters.Sort(Comparisons.ClearancesMatrixRuleAdapterComparison);

			return CreateClearancesMatrixAdapter(scopeAdapters, ruleAdapters);
		}

		public int GetClearancesMatrixFromScopeCount()
		{
			return fromScopeAdapters.Count;
		}

		public ISchConstraintClearancesMatrixFromScope GetClearancesMatrixFromScope(int index)
		{
			return fromScopeAdapters[index];
		}

		/// <summary>
		/// A null or non-adapter object gets Guid.Empty as its id and a null adapter; an adapter is
		/// registered in the constraints data before the editor adds the scope. If the editor
		/// returns anything other than a from scope, including null, nothing changes locally and
		/// null is returned. The new adapter starts with an empty to-scope list.
		/// </summary>
		public ISchConstraintClearancesMatrixFromScope AddClearancesMatrixFromScope(ISchConstraintObject constraintObject)
		{
			Guid constraintObjectId;
			ConstraintObjectAdapter constraintObjectAdapter = constraintObject as ConstraintObjectAdapter;
			if (constraintObjectAdapter != null)
			{
				constraintObjectAdapter.RegisterObjectInConstraintsData();
				constraintObjectId = constraintObjectAdapter.ObjectId;
			}
			else
			{
				constraintObjectId = Guid.Empty;
			}

			if (AddConstraintClearancesMatrixFromScope(constraintObjectId) is IConstraintClearancesMatrixFromScope constraintAdapter)
			{
				RegisterConstraintsDataChange();
				List<ConstraintClearancesMatrixToScopeAdapter> toScopeAdapters = new List<ConstraintClearancesMatrixToScopeAdapter>();
				ConstraintClearancesMatrixFromScopeAdapter fromScopeAdapter = CreateFromScopeAdapter(constraintAdapter.ObjectId, constraintObjectAdapter, toScopeAdapters);
				fromScopeAdapters.Add(fromScopeAdapter);
				return fromScopeAdapter;
			}

			return null;
		}

		/// <summary>
		/// Accepts only adapters of this class's from-scope type; the local list shrinks only after
		/// the editor removal succeeded.
		/// </summary>
		public bool RemoveClearancesMatrixFromScope(ISchConstraintClearancesMatrixFromScope fromScope)
		{
			if (fromScope is ConstraintClearancesMatrixFromScopeAdapter fromScopeAdapter && RemoveConstraintClearancesMatrixFromScope(fromScopeAdapter.ObjectId))
			{
				RegisterConstraintsDataChange();
				fromScopeAdapters.Remove(fromScopeAdapter);
				return true;
			}

			return false;
		}

		public void ClearScopes()
		{
			// Walks backwards because each successful removal shrinks fromScopeAdapters; a forward
			// index would skip the element moving into the removed slot. A failed removal leaves
			// its scope in place.
			for (int i = GetClearancesMatrixFromScopeCount() - 1; i >= 0; i--)
			{
				RemoveClearancesMatrixFromScope(GetClearancesMatrixFromScope(i));
			}
		}

		/// <summary>
		/// The base matrix passes false as the second editor argument; subclasses may override to
		/// change the call.
		/// </summary>
		protected virtual IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(Guid constraintObjectAdapterId)
		{
			return ConstraintsDataEditor.AddConstraintClearancesMatrixFromScope(constraintObjectAdapterId, false);
		}

		protected virtual bool RemoveConstraintClearancesMatrixFromScope(Guid constraintObjectAdapterId)
		{
			return ConstraintsDataEditor.RemoveConstraintClearancesMatrixFromScope(constraintObjectAdapterId, false);
		}

		protected virtual ConstraintClearancesMatrixFromScopeAdapter CreateFromScopeAdapter(Guid fromScopeObjectId, ConstraintObjectAdapter constraintObjectAdapter, List<ConstraintClearancesMatrixToScopeAdapter> toScopeAdapters)
		{
			return new ConstraintClearancesMatrixFromScopeAdapter(fromScopeObjectId, constraintObjectAdapter, OwnerDocumentAdapter, ConstraintsDataEditor, RegisterConstraintsDataChange, toScopeAdapters);
		}

		protected virtual ClearancesMatrixAdapter CreateClearancesMatrixAdapter(IReadOnlyList<ClearancesMatrixScopeAdapter> scopeAdapters, IReadOnlyList<ClearancesMatrixRuleAdapter> ruleAdapters)
		{
			return new ClearancesMatrixAdapter(Layer3Id.Create(), OwnerDocumentAdapter, scopeAdapters, ruleAdapters, false);
		}

		/// <summary>
		/// Base version converts every constraint adapter of the to scope.
		/// </summary>
		protected virtual IEnumerable<ConstraintClearancesMatrixConstraintAdapter> GetConvertibleConstraintAdaptersFrom(ConstraintClearancesMatrixToScopeAdapter toScopeAdapter)
		{
			return toScopeAdapter.GetConstraintAdapters();
		}

		/// <summary>
		/// Base version never collapses a scope to All.
		/// </summary>
		protected virtual bool ShouldBeAllScopeInUdmContext(ConstraintClearancesMatrixScopeAdapter constraintScopeAdapter)
		{
			return false;
		}
	}
}
