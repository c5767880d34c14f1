/*
 * Represents one target cell of the clearances matrix: a scope that owns a default constraint, a
 * dictionary of further constraints keyed by constraint id, and the id of an assigned constraint
 * set. Calls arrive from a from-scope that has already resolved this to-scope, and the constraint
 * id then chooses between the default constraint and the dictionary. Import, export and Clone copy
 * all three parts together with the ids kept by the base class. A Guid.Empty set id stands for no
 * set.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public class ConstraintClearancesMatrixToScope : ConstraintClearancesMatrixScope, IConstraintClearancesMatrixToScope
	{
		/// <summary>
		/// Kept outside the dictionary: AddOrUpdate matches it only by its own ObjectId, it is
		/// never removed, and DTO import replaces it as a whole.
		/// </summary>
		private ConstraintClearancesMatrixConstraint defaultConstraintClearancesMatrixConstraint;

		private readonly Dictionary<System.Guid, ConstraintClearancesMatrixConstraint>
			constraintClearancesMatrixConstraints;

		/// <summary>
		/// Guid.Empty until a set is assigned; it is only a reference, and nothing checks that such
		/// a set exists.
		/// </summary>
		private System.Guid constraintSetId;
		public IConstraintClearancesMatrixConstraint DefaultConstraintClearancesMatrixConstraint
			=> defaultConstraintClearancesMatrixConstraint;

		public IEnumerable<IConstraintClearancesMatrixConstraint> ConstraintClearancesMatrixConstraints
			=> constraintClearancesMatrixConstraints.Values;

		public System.Guid ConstraintSetId => constraintSetId;

		/// <summary>
		/// Every to-scope starts with a new default constraint and an empty dictionary, so export
		/// and AddOrUpdate can read the default without a null check.
		/// </summary>
		public ConstraintClearancesMatrixToScope()
		{
			defaultConstraintClearancesMatrixConstraint = ConstraintClearancesMatrixConstraint.CreateDefault();
			constraintClearancesMatrixConstraints = new Dictionary<System.Guid, ConstraintClearancesMatrixConstraint>();
			constraintSetId = System.Guid.Empty;
		}

		/// <summary>
		/// Copy constructor behind Clone: the default constraint and every listed constraint are
		/// cloned, so the copy shares no constraint objects, and the set id, a plain Guid, is
		/// copied as it is.
		/// </summary>
		private ConstraintClearancesMatrixToScope(ConstraintClearancesMatrixToScope
			constraintClearancesMatrixToScope) : base(constraintClearancesMatrixToScope)
		{
			defaultConstraintClearancesMatrixConstraint =
				constraintClearancesMatrixToScope.defaultConstraintClearancesMatrixConstraint
					.Clone<ConstraintClearancesMatrixConstraint>();
			constraintClearancesMatrixConstraints = constraintClearancesMatrixToScope.constraintClearancesMatrixConstraints.Values
				.Select(constraintClearancesMatrixConstraint =>
					constraintClearancesMatrixConstraint.Clone<ConstraintClearancesMatrixConstraint>())
				.ToDictionary(constraintClearancesMatrixConstraint =>
					constraintClearancesMatrixConstraint.ObjectId);
			constraintSetId = constraintClearancesMatrixToScope.constraintSetId;
		}

		/// <summary>
		/// Guid.Empty as ConstraintObjectId makes IsPredefined true for this scope.
		/// </summary>
		public static ConstraintClearancesMatrixToScope CreatePredefined() =>
			new ConstraintClearancesMatrixToScope
			{
				ObjectId = System.Guid.NewGuid(), ConstraintObjectId = System.Guid.Empty
			};

		public static ConstraintClearancesMatrixToScope CreateFromDto(Dto.ConstraintClearancesMatrixToScope instance)
		{
			ConstraintClearancesMatrixToScope constraintClearancesMatrixToScope =
				new ConstraintClearancesMatrixToScope();
			constraintClearancesMatrixToScope.ImportFromDto(instance);
			return constraintClearancesMatrixToScope;
		}

		/// <summary>
		/// The dictionary is the one the constructor created, so importing into a new instance
		/// starts from empty; duplicate constraint ids in the DTO make Add throw ArgumentException.
		/// A null or empty ConstraintSetId becomes Guid.Empty, and any other value must parse as a
		/// Guid.
		/// </summary>
		protected void ImportFromDto(Dto.ConstraintClearancesMatrixToScope instance)
		{
			base.ImportFromDto(instance);
			defaultConstraintClearancesMatrixConstraint =
				ConstraintClearancesMatrixConstraint.CreateFromDto(
					instance.DefaultConstraintClearancesMatrixConstraint);
			instance.ConstraintClearancesMatrixConstraints.Select(
					ConstraintClearancesMatrixConstraint.CreateFromDto)
				.ForEach(constraintClearancesMatrixConstraint =>
					constraintClearancesMatrixConstraints.Add(constraintClearancesMatrixConstraint.ObjectId,
						constraintClearancesMatrixConstraint));
			constraintSetId = string.IsNullOrEmpty(instance.ConstraintSetId)
				? System.Guid.Empty
				: System.Guid.Parse(instance.ConstraintSetId);
		}

		public ConstraintClearancesMatrixToScope Clone() => new ConstraintClearancesMatrixToScope(this);

		public Dto.ConstraintClearancesMatrixToScope CreateDtoInstance()
		{
			Dto.ConstraintClearancesMatrixToScope dtoConstraintClearancesMatrixToScope =
				new Dto.ConstraintClearancesMatrixToScope();
			ExportToDto(dtoConstraintClearancesMatrixToScope);
			return dtoConstraintClearancesMatrixToScope;
		}

		/// <summary>
		/// ConstraintSetId is always written, so Guid.Empty is exported in its standard string
		/// form, which parses back to Guid.Empty on import.
		/// </summary>
		protected void ExportToDto(Dto.ConstraintClearancesMatrixToScope instance)
		{
			base.ExportToDto(instance);
			instance.DefaultConstraintClearancesMatrixConstraint =
				defaultConstraintClearancesMatrixConstraint.CreateDtoInstance<Dto.ConstraintClearancesMatrixConstraint>();
			instance.ConstraintClearancesMatrixConstraints = constraintClearancesMatrixConstraints.Values.Select(
				constraintClearancesMatrixConstraint =>
					constraintClearancesMatrixConstraint.CreateDtoInstance<Dto.ConstraintClearancesMatrixConstraint>())
				.ToList();
			instance.ConstraintSetId = constraintSetId.ToString();
		}

		/// <summary>
		/// If constraintId equals the default constraint's ObjectId, the default is updated. If it
		/// is a key in the dictionary, that entry is updated. Otherwise a new constraint with that
		/// id is added, and the assignment inside the Add call keeps the local variable pointing at
		/// it. In every case all ten fields are overwritten, and attributes is copied with ToList.
		/// </summary>
		public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(
			System.Guid constraintId, int kind, string name, string description, string scope1Expression,
			string scope2Expression, string comment,
			IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId)
		{
			ConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint;
			if (defaultConstraintClearancesMatrixConstraint.ObjectId == constraintId)
				constraintClearancesMatrixConstraint = defaultConstraintClearancesMatrixConstraint;
			else if (!constraintClearancesMatrixConstraints.TryGetValue(constraintId,
						out constraintClearancesMatrixConstraint))
				constraintClearancesMatrixConstraints.Add(constraintId,
					constraintClearancesMatrixConstraint = new ConstraintClearancesMatrixConstraint
					{
						ObjectId = constraintId
					});
			constraintClearancesMatrixConstraint.Kind = kind;
			constraintClearancesMatrixConstraint.Name = name;
			constraintClearancesMatrixConstraint.Comment = comment;
			constraintClearancesMatrixConstraint.Description = description;
			constraintClearancesMatrixConstraint.Scope1Expression = scope1Expression;
			constraintClearancesMatrixConstraint.Scope2Expression = scope2Expression;
			constraintClearancesMatrixConstraint.Attributes = attributes.ToList();
			constraintClearancesMatrixConstraint.LayerType = layerType;
			constraintClearancesMatrixConstraint.LayerId = layerId;
			constraintClearancesMatrixConstraint.OverrideClearancePairs = overrideClearancePairs;
			return constraintClearancesMatrixConstraint;
		}

		/// <summary>
		/// Only the dictionary is searched, so passing the default constraint's id returns false
		/// and leaves the default in place.
		/// </summary>
		public bool RemoveConstraintClearancesMatrixConstraint(System.Guid constraintId) =>
			constraintClearancesMatrixConstraints.Remove(constraintId);

		/// <summary>
		/// Always succeeds and replaces any earlier set id; passing Guid.Empty sets the scope back
		/// to no set.
		/// </summary>
		public bool SetConstraintClearancesMatrixConstraintSet(System.Guid setId)
		{
			constraintSetId = setId;
			return true;
		}
	}
}
