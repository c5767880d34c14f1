/*
 * Represents one source scope of the clearances matrix: a scope tied to a constraint object that
 * owns a dictionary of to-scopes keyed by their ObjectId. Calls from the matrix arrive with a
 * toScopeId, which is looked up here before the call moves on to that to-scope; unknown ids give
 * null or false. Import, export and Clone walk the to-scopes, so the whole subtree moves together.
 * A predefined from-scope is meant to hold a predefined to-scope, and both the flagged constructor
 * and DTO import add one when it is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public class ConstraintClearancesMatrixFromScope : ConstraintClearancesMatrixScope, IConstraintClearancesMatrixFromScope
	{
		/// <summary>
		/// Keyed by each to-scope's ObjectId; every insert path here keeps the key and the ObjectId
		/// equal.
		/// </summary>
		private readonly Dictionary<System.Guid, ConstraintClearancesMatrixToScope>
			constraintClearancesMatrixToScopes;

		public IEnumerable<IConstraintClearancesMatrixToScope> ConstraintClearancesMatrixToScopes
			=> constraintClearancesMatrixToScopes.Values;

		/// <summary>
		/// The flag only seeds one predefined to-scope; ObjectId and ConstraintObjectId are left
		/// for the caller to set, as CreatePredefined does.
		/// </summary>
		public ConstraintClearancesMatrixFromScope(bool createWithPredefinedScope = false) =>
			constraintClearancesMatrixToScopes = createWithPredefinedScope
				? CreateConstraintClearancesMatrixToScopesWithPredefinedScope()
				: new Dictionary<System.Guid, ConstraintClearancesMatrixToScope>();


		/// <summary>
		/// Copy constructor behind Clone: the base copies both ids, then every to-scope is cloned,
		/// together with its constraints, under its unchanged ObjectId.
		/// </summary>
		private ConstraintClearancesMatrixFromScope(ConstraintClearancesMatrixFromScope
			constraintClearancesMatrixFromScope) : base(
			constraintClearancesMatrixFromScope) =>
			constraintClearancesMatrixToScopes = constraintClearancesMatrixFromScope
				.constraintClearancesMatrixToScopes.Values.Select(
					constraintClearancesMatrixToScope => constraintClearancesMatrixToScope.Clone()).ToDictionary(
					constraintClearancesMatrixToScope => constraintClearancesMatrixToScope.ObjectId);

		/// <summary>
		/// Guid.Empty as ConstraintObjectId is what makes IsPredefined true, and the true flag adds
		/// the matching predefined to-scope.
		/// </summary>
		public static ConstraintClearancesMatrixFromScope CreatePredefined() =>
			new ConstraintClearancesMatrixFromScope(true)
			{
				ObjectId = System.Guid.NewGuid(), ConstraintObjectId = System.Guid.Empty
			};

		public static ConstraintClearancesMatrixFromScope CreateFromDto(
			Dto.ConstraintClearancesMatrixFromScope instance)
		{
			ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope =
				new ConstraintClearancesMatrixFromScope();
			constraintClearancesMatrixFromScope.ImportFromDto(instance);
			return constraintClearancesMatrixFromScope;
		}

		/// <summary>
		/// The base import must run first, because IsPredefined reads the ConstraintObjectId it
		/// sets. Only a predefined from-scope gets a to-scope added. For example, a predefined
		/// scope whose DTO lists two ordinary to-scopes ends up with three, while an ordinary scope
		/// with the same DTO ends up with two. Duplicate to-scope ids in the DTO make Add throw
		/// ArgumentException.
		/// </summary>
		protected void ImportFromDto(Dto.ConstraintClearancesMatrixFromScope instance)
		{
			base.ImportFromDto(instance);
			bool createPredefinedScopeMissing = IsPredefined();
			foreach (Dto.ConstraintClearancesMatrixToScope dtoConstraintClearancesMatrixToScope in instance
					 .ConstraintClearancesMatrixToScopes)
			{
				ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope =
					ConstraintClearancesMatrixToScope.CreateFromDto(dtoConstraintClearancesMatrixToScope);
				if (constraintClearancesMatrixToScope.IsPredefined())
					createPredefinedScopeMissing = false;
				constraintClearancesMatrixToScopes.Add(constraintClearancesMatrixToScope.ObjectId,
					constraintClearancesMatrixToScope);
			}

			if (createPredefinedScopeMissing)
			{
				ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope =
					ConstraintClearancesMatrixToScope.CreatePredefined();
				constraintClearancesMatrixToScopes.Add(constraintClearancesMatrixToScope.ObjectId,
					constraintClearancesMatrixToScope);
			}
		}

		public ConstraintClearancesMatrixFromScope Clone() => new ConstraintClearancesMatrixFromScope(this);

		public Dto.ConstraintClearancesMatrixFromScope CreateDtoInstance()
		{
			Dto.ConstraintClearancesMatrixFromScope dtoConstraintClearancesMatrixFromScope =
				new Dto.ConstraintClearancesMatrixFromScope();
			ExportToDto(dtoConstraintClearancesMatrixFromScope);
			return dtoConstraintClearancesMatrixFromScope;
		}

		/// <summary>
		/// Writes both ids through the base, then replaces the DTO's to-scope list with newly built
		/// DTOs.
		/// </summary>
		protected void ExportToDto(Dto.ConstraintClearancesMatrixFromScope instance)
		{
			base.ExportToDto(instance);
			instance.ConstraintClearancesMatrixToScopes = constraintClearancesMatrixToScopes.Values.Select(
				constraintClearancesMatrixToScope =>
					constraintClearancesMatrixToScope.CreateDtoInstance()).ToList();
		}

		/// <summary>
		/// The new to-scope gets a fresh random ObjectId, and it is predefined only if
		/// constraintObjectId is Guid.Empty. The returned object's ObjectId is the toScopeId that
		/// later calls must pass.
		/// </summary>
		public IConstraintClearancesMatrixToScope AddConstraintClearancesMatrixToScope(System.Guid constraintObjectId)
		{
			ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope = new ConstraintClearancesMatrixToScope
			{
				ObjectId = System.Guid.NewGuid(),
				ConstraintObjectId = constraintObjectId
			};
			constraintClearancesMatrixToScopes.Add(constraintClearancesMatrixToScope.ObjectId,
				constraintClearancesMatrixToScope);
			return constraintClearancesMatrixToScope;
		}

		/// <summary>
		/// Removes the to-scope together with every constraint it holds; returns false when the id
		/// is unknown.
		/// </summary>
		public bool RemoveConstraintClearancesMatrixToScope(System.Guid toScopeId) =>
			constraintClearancesMatrixToScopes.Remove(toScopeId);

		/// <summary>
		/// Null means no to-scope with toScopeId exists here; otherwise the to-scope decides
		/// whether to update its default constraint, update a listed one or add a new one.
		/// </summary>
		public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(
			System.Guid toScopeId, System.Guid constraintId, int kind, string name, string description, string scope1,
			string scope2, string comment,
			IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId) =>
			constraintClearancesMatrixToScopes.TryGetValue(toScopeId,
				out ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope)
				? constraintClearancesMatrixToScope.AddOrUpdateConstraintClearancesMatrixConstraint(constraintId, kind,
					name, description, scope1, scope2, comment,
					attributes, overrideClearancePairs, layerType, layerId)
				: null;

		public bool RemoveConstraintClearancesMatrixConstraint(System.Guid toScopeId, System.Guid constraintId) =>
			constraintClearancesMatrixToScopes.TryGetValue(toScopeId,
				out ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope) &&
			constraintClearancesMatrixToScope.RemoveConstraintClearancesMatrixConstraint(constraintId);

		public bool SetConstraintClearancesMatrixConstraintSet(System.Guid toScopeId, System.Guid setId) =>
			constraintClearancesMatrixToScopes.TryGetValue(toScopeId,
				out ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope) &&
			constraintClearancesMatrixToScope.SetConstraintClearancesMatrixConstraintSet(setId);

		/// <summary>
		/// Used by the flagged constructor; wraps a single predefined to-scope in a new dictionary
		/// keyed by that scope's id.
		/// </summary>
		private static Dictionary<System.Guid, ConstraintClearancesMatrixToScope>
			CreateConstraintClearancesMatrixToScopesWithPredefinedScope()
		{
			ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope =
				ConstraintClearancesMatrixToScope.CreatePredefined();
			return new Dictionary<System.Guid, ConstraintClearancesMatrixToScope>
			{
				{ constraintClearancesMatrixToScope.ObjectId, constraintClearancesMatrixToScope }
			};
		}
	}
}
