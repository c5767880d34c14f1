/*
 * Maintains group scopes in a constraint document and flattens them into per-member constraints.
 * Adding, updating and removing a group keep three things in step: the group's member list, each
 * member's IsPartOfGroup flag, and the group's own constraint entry keyed by the group scope.
 * UnpackGroups reads that state to build a separate dictionary in which each group's rules are
 * copied onto its members and all group keys are dropped. WithPersistency installs a handler that
 * caches UnpackGroups results per deepCopy value until it is disposed.
 */
using Melnotro.Edp.Interfaces.Extenstions;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Scopes;

using System;
using System.Collections.Generic;
using System.Linq;

using IConstraintDocument = ConstraintsManager.Contracts.DataModels.IConstraintDocument;

namespace ConstraintsManager.Module.Repositories.Parts
{
	public class GroupsRepository : IGroupsRepository
	{
		/// <summary>
		/// Used only by UnpackGroups, to clone constraint entries and individual rules.
		/// </summary>
		private readonly IRulesRepository ruleRepository;

		public GroupsRepository(IRulesRepository ruleRepository)
		{
			this.ruleRepository = ruleRepository;
		}

		/// <summary>
		/// Null except between WithPersistency and disposal of the handler it returns; while set,
		/// UnpackGroups reads and writes its cache.
		/// </summary>
		private PersistencyHandler? persistencyHandler;
		
		public IScopeData GetGroupScope(string groupName)
		{
			return new NetGroupScopeData();
		}

		public IClearanceConstraintData? GetGroupData(IConstraintDocument document, IGroupScopeData groupScope)
		{
			// On a miss TryGetValue leaves data null, so a group without a constraint entry yields
			// null.
			document.ClearanceConstraints.TryGetValue(groupScope, out var data);
			return data;
		}

		/// <summary>
		/// Strips a scope's own rules when it joins a group, keeping only those keyed by an All
		/// scope; does nothing if the scope has no constraint entry.
		/// </summary>
		private void ClearRulesFromScope(IConstraintDocument document, IScopeData scope, IClearanceDomainRepository clearanceDomainRepository)
		{
			if (!document.ClearanceConstraints.TryGetValue(scope, out var oldConstraint))
				return;

			// The keys are copied to a list so the loop walks a fixed snapshot rather than the
			// live map it is removing from.
			var ruleScopesToRemove = oldConstraint.ScopesToClearanceRulesMap.Keys.Where(s => s.ScopeType != ScopeType.All).ToList();
			foreach (var scopeToRemove in ruleScopesToRemove)
				clearanceDomainRepository.RemoveScopeFromClearanceConstraint(document, oldConstraint, scopeToRemove);
		}

		public IScopeData AddGroupScope(IConstraintDocument document, string identity, string? name, IScopeData[] newGroupScopes, IClearanceDomainRepository clearanceDomainRepository)
		{
			// Throws InvalidCastException if the document is not a ConstraintsDocument.
			var cmDocument = (ConstraintsDocument)document;
			var groupScope = new NetGroupScopeData
			{
				Name = name,
				Identity = identity
			};
			groupScope.Scopes.AddRange(newGroupScopes);
			// After joining, a member keeps only its All-scope rules, so its other rules come from
			// the group once UnpackGroups runs.
			newGroupScopes.ForEach(s => { s.IsPartOfGroup = true; ClearRulesFromScope(document, s, clearanceDomainRepository); });
			cmDocument.Groups.Add(groupScope);

			var groupData = new NetGroupData(groupScope);
			// RemoveGroupScope and UnpackGroups find the group's rules through this entry, keyed
			// by the group scope itself.
			cmDocument.ClearanceConstraints.Add(groupScope, groupData);
			return groupScope;
		}

		public void UpdateGroupScope(IConstraintDocument document, IGroupScopeData scope, string? name, IScopeData[] newGroupScopes, IRepository repository)
		{
			var groupScope = (NetGroupScopeData)scope;

			groupScope.Name = name;
			groupScope.IsDirty = true;

			// Old members are unflagged before new ones are flagged, so a scope in both lists ends
			// up flagged. A scope only in the old list is unflagged, but the rules stripped when
			// it joined are not restored.
			groupScope.Scopes.ForEach(s => s.IsPartOfGroup = false);
			groupScope.Scopes.Clear();
			groupScope.Scopes.AddRange(newGroupScopes);
			newGroupScopes.ForEach(s => { s.IsPartOfGroup = true; ClearRulesFromScope(document, s, repository.ClearanceDomain); });
		}

		public void RemoveGroupScope(IConstraintDocument document, IGroupScopeData groupScope)
		{
			// Returns silently unless both objects are the concrete types and the group is
			// registered, so a second call for the same group does nothing.
			if (document is not ConstraintsDocument cmDocument || groupScope is not NetGroupScopeData netGroupScope || !cmDocument.Groups.Contains(groupScope))
				return;

			groupScope.Scopes.ForEach(s => s.IsPartOfGroup = false);
			cmDocument.Groups.Remove(netGroupScope);
			netGroupScope.IsDeleted = true;

			// Without a NetGroupData entry, the group is still unregistered and marked deleted,
			// but no rules are touched.
			if (!cmDocument.ClearanceConstraints.TryGetValueOfType<IScopeData, IClearanceConstraintData, NetGroupData>(netGroupScope, out var groupData))
				return;

			// The group's rules are removed from the document before its entry is dropped.
			foreach (var rule in groupData.Rules)
				cmDocument.RemoveRule(rule);
			cmDocument.ClearanceConstraints.Remove(netGroupScope);
		}

		public Dictionary<IScopeData, IClearanceConstraintData> UnpackGroups(IConstraintDocument document, bool deepCopy)
		{
			// With a handler active, a result saved earlier for the same deepCopy value is
			// returned as that same dictionary instance, without reading the document.
			var savedData = persistencyHandler?.GetData(deepCopy);
			if (savedData is not null)
				return savedData;

			// Every entry, group entries included, starts as a shallow clone; the group entries
			// are removed near the end.
			var newClearanceConstraints = document.ClearanceConstraints.ToDictionary(x => x.Key, x => (IClearanceConstraintData)((IInternalClearanceConstraintData)x.Value).Clone(false, ruleRepository));
			var groupConstraints = document.ClearanceConstraints.Values.Where(d => d.Scope.ScopeType == ScopeType.Group).OfType<NetGroupData>().ToList();

			// Member scopes of every group, used by the mirror pass below.
			var allGroupScopes = groupConstraints.Select(g => g.Scope).SelectMany(s => s.Scopes).ToList();

			foreach (var constraint in groupConstraints)
			{
				foreach (var scope in constraint.Scope.Scopes)
				{
					// A member that already has data gets a fresh clone and then receives the
					// group's rules. Keys already present are left alone, so the member's own
					// rules take precedence over the group's.
					if (newClearanceConstraints.TryGetValueOfType<IScopeData, IClearanceConstraintData, IInternalClearanceConstraintData>(scope, out var existingScopeData))
					{
						newClearanceConstraints.Remove(scope);

						existingScopeData = existingScopeData.Clone(false, ruleRepository)!;
						newClearanceConstraints.Add(scope, existingScopeData);

						foreach (var rules in constraint.ScopesToClearanceRulesMap.Keys)
						{
							// A group rule keyed by the group itself becomes a self rule for each
							// member. For example, a rule keyed G in group G with members A and B
							// lands under key A in A's entry and under key B in B's entry.
							var newScopeKey = rules == constraint.Scope ? scope : rules;

							if (!existingScopeData.ScopesToClearanceRulesMap.ContainsKey(newScopeKey))
							{
								var ruleData = constraint.ScopesToClearanceRulesMap[rules];
								// Clearance values are rule dictionaries, so a deep copy clones
								// each rule inside. Otherwise the group and its members share the
								// same dictionary instance.
								if (deepCopy)
									ruleData = constraint.ScopesToClearanceRulesMap[rules].ToDictionary(x => x.Key, x => ruleRepository.CloneRule(x.Value, false));

								existingScopeData.ScopesToClearanceRulesMap.Add(
									newScopeKey,
									ruleData);
							}
						}

						foreach (var rules in constraint.ScopesToCreepageRulesMap.Keys)
						{
							var newScopeKey = rules == constraint.Scope ? scope : rules;

							if (!existingScopeData.ScopesToCreepageRulesMap.ContainsKey(newScopeKey))
							{
								var ruleData = constraint.ScopesToCreepageRulesMap[rules];
								// Creepage and z-axis values are single rules, cloned directly
								// when deepCopy is set.
								existingScopeData.ScopesToCreepageRulesMap.Add(newScopeKey, deepCopy ? ruleRepository.CloneRule(ruleData, false) : ruleData);
							}
						}

						foreach (var rules in constraint.ScopesToZAxisClearanceRulesMap.Keys)
						{
							var newScopeKey = rules == constraint.Scope ? scope : rules;

							if (!existingScopeData.ScopesToZAxisClearanceRulesMap.ContainsKey(newScopeKey))
							{
								var ruleData = constraint.ScopesToZAxisClearanceRulesMap[rules];
								existingScopeData.ScopesToZAxisClearanceRulesMap.Add(newScopeKey, deepCopy ? ruleRepository.CloneRule(ruleData, false) : ruleData);
							}
						}

						continue;
					}

					// A member with no data of its own gets the group's constraint cloned for that
					// scope.
					var netScopeData = constraint.CloneAsClearanceData(scope, deepCopy, ruleRepository);
					newClearanceConstraints.Add(scope, netScopeData);
				}
			}

			// Mirror pass: for each member entry, every scope it has a rule against, if present in
			// the result, receives the same rule keyed by the member. A rule from A to C therefore
			// also appears in C's entry under A.
			foreach (var (targetGroupScope, targetClearanceData) in newClearanceConstraints)
			{
				if (!allGroupScopes.Contains(targetGroupScope))
					continue;

				foreach (var (scope, rule) in targetClearanceData.ScopesToClearanceRulesMap)
				{
					if (newClearanceConstraints.TryGetValueOfType<IScopeData, IClearanceConstraintData, IInternalClearanceConstraintData>(scope, out var existingScopeData))
					{
						existingScopeData.ScopesToClearanceRulesMap.AddIgnoreDuplicate(targetGroupScope, rule);
					}
				}
				foreach (var (scope, rule) in targetClearanceData.ScopesToCreepageRulesMap)
				{
					if (newClearanceConstraints.TryGetValueOfType<IScopeData, IClearanceConstraintData, IInternalClearanceConstraintData>(scope, out var existingScopeData))
					{
						existingScopeData.ScopesToCreepageRulesMap.AddIgnoreDuplicate(targetGroupScope, rule);
					}
				}
				foreach (var (scope, rule) in targetClearanceData.ScopesToZAxisClearanceRulesMap)
				{
					if (newClearanceConstraints.TryGetValueOfType<IScopeData, IClearanceConstraintData, IInternalClearanceConstraintData>(scope, out var existingScopeData))
					{
						existingScopeData.ScopesToZAxisClearanceRulesMap.AddIgnoreDuplicate(targetGroupScope, rule);
					}
				}
			}

			// Group entries are dropped from the result, then group-typed keys are removed inside
			// the remaining maps.
			foreach (var constraintKey in document.ClearanceConstraints.Keys.Where(k => k.ScopeType == ScopeType.Group))
				newClearanceConstraints.Remove(constraintKey);

			foreach (var constraintData in newClearanceConstraints.Values.OfType<IInternalClearanceConstraintData>())
			{
				// ToList snapshots the keys because removing from a dictionary while enumerating
				// it throws.
				foreach (var scope in constraintData.ScopesToClearanceRulesMap.Keys.Where(s => s.ScopeType == ScopeType.Group).ToList())
					constraintData.ScopesToClearanceRulesMap.Remove(scope);

				foreach (var scope in constraintData.ScopesToCreepageRulesMap.Keys.Where(s => s.ScopeType == ScopeType.Group).ToList())
					constraintData.ScopesToCreepageRulesMap.Remove(scope);

				foreach (var scope in constraintData.ScopesToZAxisClearanceRulesMap.Keys.Where(s => s.ScopeType == ScopeType.Group).ToList())
					constraintData.ScopesToZAxisClearanceRulesMap.Remove(scope);
			}

			// The caller gets the instance that later calls with the same flag will return, so
			// changes to it also change the cached result.
			persistencyHandler?.SaveData(deepCopy, newClearanceConstraints);

			return newClearanceConstraints;
		}

		public IClearanceConstraintData? FindParentConstraint(IConstraintDocument document, IScopeData scope)
		{
			// Only flagged scopes are searched; if a scope sits in several groups, the first one
			// listed wins.
			if (!scope.IsPartOfGroup)
				return null;

			var group = document.Groups.FirstOrDefault(g => g.Scopes.Contains(scope));
			if (group is null)
				return null;

			document.ClearanceConstraints.TryGetValue(group, out var data);
			return data;
		}

		public IDisposable WithPersistency()
		{
			// Replaces any active handler and its cache; disposing the returned object sets the
			// field back to null.
			return persistencyHandler = new PersistencyHandler(this);
		}

		private void ClearPersistency()
		{
			persistencyHandler = null;
		}

		public class PersistencyHandler : IDisposable
		{
			private readonly GroupsRepository repository;
			/// <summary>
			/// Keyed by the deepCopy flag, so it holds at most two results.
			/// </summary>
			private Dictionary<bool, Dictionary<IScopeData, IClearanceConstraintData>> savedData = new();

			public PersistencyHandler(GroupsRepository repository)
			{
				this.repository = repository;
			}
			public void Dispose()
			{
				repository.ClearPersistency();
			}

			public void SaveData(bool deepCopy, Dictionary<IScopeData, IClearanceConstraintData> data) {
				savedData[deepCopy] = data;
			}

			public Dictionary<IScopeData, IClearanceConstraintData>? GetData(bool deepCopy) {
				savedData.TryGetValue(deepCopy, out var result);
				return result;
			}
		}
		
	}
}
