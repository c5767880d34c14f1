/*
 * A constraint set variant whose constraints are ConstraintClearancesMatrixConstraint objects. It
 * picks that type when reading constraint DTOs, writes its DTO as a
 * Dto.ConstraintClearancesMatrixSet, and offers an add-or-update entry point keyed by constraint
 * id. Storing and looking up constraints is left to the ConstraintSet base, through GetConstraint
 * and AddConstraint.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public class ConstraintClearancesMatrixSet : ConstraintSet, IConstraintClearancesMatrixSet
	{
		public ConstraintClearancesMatrixSet()
		{
		}

		protected ConstraintClearancesMatrixSet(ConstraintClearancesMatrixSet constraintSet) : base(constraintSet)
		{
		}

		/// <summary>
		/// Returned as the base ConstraintSet type; the generic argument tells the base import
		/// which constraint DTO type to expect.
		/// </summary>
		public static ConstraintSet CreateFromDto(Dto.ConstraintClearancesMatrixSet instance)
		{
			ConstraintClearancesMatrixSet constraintClearancesMatrixSet = new ConstraintClearancesMatrixSet();
			constraintClearancesMatrixSet.ImportFromDto<Dto.ConstraintClearancesMatrixConstraint>(instance);
			return constraintClearancesMatrixSet;
		}

		public override T Clone<T>() => new ConstraintClearancesMatrixSet(this) as T;

		/// <summary>
		/// The result is null when the built DTO is not a Dto.ConstraintSet&lt;T&gt; for the
		/// requested T.
		/// </summary>
		public override Dto.ConstraintSet<T> CreateDtoInstance<T>()
		{
			Dto.ConstraintClearancesMatrixSet constraintClearancesMatrixSet =
				new Dto.ConstraintClearancesMatrixSet();
			ExportToDto<Dto.ConstraintClearancesMatrixConstraint>(constraintClearancesMatrixSet);
			return constraintClearancesMatrixSet as Dto.ConstraintSet<T>;
		}

		/// <summary>
		/// Matrix constraint DTOs become ConstraintClearancesMatrixConstraint objects, so their
		/// layer and override fields are kept; any other constraint DTO goes to
		/// Constraint.CreateFromDto.
		/// </summary>
		protected override Constraint CreateConstraintFromDto(Dto.Constraint instance) =>
			instance is Dto.ConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint
				? ConstraintClearancesMatrixConstraint.CreateFromDto(constraintClearancesMatrixConstraint)
				: Constraint.CreateFromDto(instance);

		/// <summary>
		/// When the lookup finds nothing of this type, a new constraint with constraintId is
		/// created and handed to AddConstraint before its fields are written. All listed fields are
		/// then overwritten. OverrideClearancePairs has no parameter here, so it keeps its current
		/// value. Attributes is copied with ToList, so a null list throws ArgumentNullException,
		/// after any new constraint has already been added.
		/// </summary>
		public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(
			System.Guid constraintId, int kind, string name, string description, string scope1Expression,
			string scope2Expression, string comment,
			IReadOnlyList<string> attributes, int layerType, uint layerId)
		{
			ConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint =
				GetConstraint(constraintId) as ConstraintClearancesMatrixConstraint;
			if (constraintClearancesMatrixConstraint == null)
			{
				constraintClearancesMatrixConstraint = new ConstraintClearancesMatrixConstraint
				{
					ObjectId = constraintId
				};
				AddConstraint(constraintClearancesMatrixConstraint);
			}

			constraintClearancesMatrixConstraint.Kind = kind;
			constraintClearancesMatrixConstraint.Name = name;
			constraintClearancesMatrixConstraint.Comment = comment;
			constraintClearancesMatrixConstraint.Description = description;
			constraintClearancesMatrixConstraint.Scope1Expression = scope1Expression;
			constraintClearancesMatrixConstraint.Scope2Expression = scope2Expression;
			constraintClearancesMatrixConstraint.Attributes = attributes.ToList();
			constraintClearancesMatrixConstraint.LayerType = layerType;
			constraintClearancesMatrixConstraint.LayerId = layerId;
			return constraintClearancesMatrixConstraint;
		}
	}
}
