/*
 * Holds a clearances matrix as a two-level tree of scopes. The top level is a dictionary of
 * from-scopes keyed by their ObjectId; each from-scope keeps its own to-scopes, and each to-scope
 * keeps constraints. Every add, remove or set call names a from-scope id first: the matrix looks
 * it up and passes the rest of the call to that from-scope, or returns null or false when the id
 * is unknown. DTO conversion and Clone walk the same tree, with each level handling its own part.
 * A from-scope whose ConstraintObjectId is Guid.Empty counts as predefined, and the matrix can be
 * built with one.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public class ConstraintClearancesMatrix : IConstraintClearancesMatrix
	{
		/// <summary>
		/// Each key equals the stored scope's ObjectId, because every insert path here uses that id
		/// as the key; Dictionary.Add throws ArgumentException on a second scope with the same id.
		/// </summary>
		private readonly Dictionary<System.Guid, ConstraintClearancesMatrixFromScope> constraintClearancesMatrixFromScopes;

		public IEnumerable<IConstraintClearancesMatrixFromScope> ConstraintClearancesMatrixFromScopes
			=> constraintClearancesMatrixFromScopes.Values;

		/// <summary>
		/// With createWithPredefinedScope true, the matrix starts with one predefined from-scope.
		/// ConstraintClearancesMatrixFromScope.CreatePredefined builds that scope with its own flag
		/// set, so it already holds one predefined to-scope.
		/// </summary>
		public ConstraintClearancesMatrix(bool createWithPredefinedScope = false) =>
			constraintClearancesMatrixFromScopes = createWithPredefinedScope
				? CreateConstraintClearancesMatrixFromScopesWithPredefinedScope()
				: new Dictionary<System.Guid, ConstraintClearancesMatrixFromScope>();

		/// <summary>
		/// Copy constructor behind Clone: each from-scope is cloned and keeps its ObjectId, so the
		/// new dictionary has the same keys, while edits to one copy's scopes do not reach the
		/// other's.
		/// </summary>
		private ConstraintClearancesMatrix(ConstraintClearancesMatrix constraintClearancesMatrix) =>
			constraintClearancesMatrixFromScopes = constraintClearancesMatrix.constraintClearancesMatrixFromScopes.Values.Select(
				constraintClearancesMatrixFromScope => constraintClearancesMatrixFromScope.Clone()).ToDictionary(
				constraintClearancesMatrixFromScope => constraintClearancesMatrixFromScope.ObjectId);

		/// <summary>
		/// With instance null, the result is empty apart from the optional predefined scope.
		/// Example: a DTO with two from-scopes, neither of them predefined, and
		/// createPredefinedScopeMissing true yields three from-scopes; if either one is predefined,
		/// the flag is cleared and two remain.
		/// </summary>
		public static ConstraintClearancesMatrix CreateFromDto(Dto.ConstraintClearancesMatrix instance,
			bool createPredefinedScopeMissing)
		{
			ConstraintClearancesMatrix constraintClearancesMatrix = new ConstraintClearancesMatrix();
			if (instance != null)
			{
				foreach (Dto.ConstraintClearancesMatrixFromScope dtoConstraintClearancesMatrixFromScope in instance
						 .ConstraintClearancesMatrixFromScopes)
				{
					// ConstraintClearancesMatrixFromScope.CreateFromDto also rebuilds that scope's
					// to-scopes; duplicate scope ids in the DTO make Add throw.
					ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope =
						ConstraintClearancesMatrixFromScope.CreateFromDto(dtoConstraintClearancesMatrixFromScope);
					if (constraintClearancesMatrixFromScope.IsPredefined())
						createPredefinedScopeMissing = false;
					constraintClearancesMatrix.constraintClearancesMatrixFromScopes.Add(
						constraintClearancesMatrixFromScope.ObjectId, constraintClearancesMatrixFromScope);
				}
			}

			if (createPredefinedScopeMissing)
			{
				ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope =
					ConstraintClearancesMatrixFromScope.CreatePredefined();
				constraintClearancesMatrix.constraintClearancesMatrixFromScopes.Add(
					constraintClearancesMatrixFromScope.ObjectId, constraintClearancesMatrixFromScope);
			}

			return constraintClearancesMatrix;
		}

		public ConstraintClearancesMatrix Clone() => new ConstraintClearancesMatrix(this);

		private static Dictionary<System.Guid, ConstraintClearancesMatrixFromScope>
			CreateConstraintClearancesMatrixFromScopesWithPredefinedScope()
		{
			ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope =
				ConstraintClearancesMatrixFromScope.CreatePredefined();
			return new Dictionary<System.Guid, ConstraintClearancesMatrixFromScope>
			{
				{ constraintClearancesMatrixFromScope.ObjectId, constraintClearancesMatrixFromScope }
			};
		}

		/// <summary>
		/// Exports the from-scopes in dictionary enumeration order, and each one builds its own
		/// nested to-scope and constraint DTOs.
		/// </summary>
		public Dto.ConstraintClearancesMatrix CreateDtoInstance() =>
			new Dto.ConstraintClearancesMatrix
			{
				ConstraintClearancesMatrixFromScopes = constraintClearancesMatrixFromScopes.Values.Select(
					constraintClearancesMatrixFromScope => constraintClearancesMatrixFromScope.CreateDtoInstance())
					.ToList()
			};

		/// <summary>
		/// The new from-scope gets a fresh random ObjectId, which is also its key and the
		/// fromScopeId that later calls must pass. It is built with the default constructor, so it
		/// starts with no to-scopes, not even a predefined one. Passing Guid.Empty as
		/// constraintObjectId makes it report IsPredefined.
		/// </summary>
		public IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(
			System.Guid constraintObjectId)
		{
			ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope =
				new ConstraintClearancesMatrixFromScope
				{
					ObjectId = System.Guid.NewGuid(), ConstraintObjectId = constraintObjectId
				};
			constraintClearancesMatrixFromScopes.Add(constraintClearancesMatrixFromScope.ObjectId,
				constraintClearancesMatrixFromScope);
			return constraintClearancesMatrixFromScope;
		}

		/// <summary>
		/// Returns false when no from-scope has that id; removing a scope drops all of its
		/// to-scopes and their constraints with it.
		/// </summary>
		public bool RemoveConstraintClearancesMatrixFromScope(System.Guid fromScopeId) =>
			constraintClearancesMatrixFromScopes.Remove(fromScopeId);

		/// <summary>
		/// Returns null rather than throwing when fromScopeId is unknown; otherwise the from-scope
		/// creates the to-scope and assigns its id.
		/// </summary>
		public IConstraintClearancesMatrixToScope AddConstraintClearancesMatrixToScope(System.Guid fromScopeId,
			System.Guid constraintObjectId)
		{
			if (constraintClearancesMatrixFromScopes.TryGetValue(fromScopeId,
				out ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope))
				return constraintClearancesMatrixFromScope.AddConstraintClearancesMatrixToScope(constraintObjectId);
			return null;
		}

		public bool RemoveConstraintClearancesMatrixToScope(System.Guid fromScopeId, System.Guid toScopeId) =>
			constraintClearancesMatrixFromScopes.TryGetValue(fromScopeId,
				out ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope) &&
			constraintClearancesMatrixFromScope.RemoveConstraintClearancesMatrixToScope(toScopeId);

		/// <summary>
		/// Two lookups take place, the from-scope here and the to-scope below it, and a miss at
		/// either level gives null. The to-scope then uses constraintId to decide whether to update
		/// its default constraint, update a listed one or add a new one.
		/// </summary>
		public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(
			System.Guid fromScopeId, System.Guid toScopeId, System.Guid constraintId, int kind, string name,
			string description, string scope1, string scope2, string comment,
			IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId)
		{
			if (constraintClearancesMatrixFromScopes.TryGetValue(fromScopeId,
				out ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope))
				return constraintClearancesMatrixFromScope.AddOrUpdateConstraintClearancesMatrixConstraint(toScopeId,
					constraintId, kind, name, description,
					scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId);
			return null;
		}

		public bool RemoveConstraintClearancesMatrixConstraint(System.Guid fromScopeId, System.Guid toScopeId,
			System.Guid constraintId) =>
			constraintClearancesMatrixFromScopes.TryGetValue(fromScopeId,
				out ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope) &&
			constraintClearancesMatrixFromScope.RemoveConstraintClearancesMatrixConstraint(toScopeId, constraintId);

		/// <summary>
		/// False means the from-scope or the to-scope was not found, since the to-scope itself
		/// always accepts the set id.
		/// </summary>
		public bool SetConstraintClearancesMatrixConstraintSet(System.Guid fromScopeId, System.Guid toScopeId,
			System.Guid setId) =>
			constraintClearancesMatrixFromScopes.TryGetValue(fromScopeId,
				out ConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope) &&
			constraintClearancesMatrixFromScope.SetConstraintClearancesMatrixConstraintSet(toScopeId, setId);
	}
}
