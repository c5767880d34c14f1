/*
 * Extends the base constraint with a layer type, a layer id and an override-clearance-pairs
 * string, and carries these three fields through copying and DTO conversion alongside the fields
 * the base class handles.
 */
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public class ConstraintClearancesMatrixConstraint : Constraint, IConstraintClearancesMatrixConstraint
	{
		public int LayerType { get; set; }

		public uint LayerId { get; set; }

		public string OverrideClearancePairs { get; set; }

		public ConstraintClearancesMatrixConstraint()
		{
		}

		/// <summary>
		/// Copy constructor used by Clone&lt;T&gt;: the base part is copied first, then the three
		/// matrix-specific fields.
		/// </summary>
		private ConstraintClearancesMatrixConstraint(ConstraintClearancesMatrixConstraint
			constraintClearancesMatrixConstraint) : base(constraintClearancesMatrixConstraint)
		{
			LayerType = constraintClearancesMatrixConstraint.LayerType;
			LayerId = constraintClearancesMatrixConstraint.LayerId;
			OverrideClearancePairs = constraintClearancesMatrixConstraint.OverrideClearancePairs;
		}

		public static ConstraintClearancesMatrixConstraint CreateDefault() => new ConstraintClearancesMatrixConstraint();

		public static ConstraintClearancesMatrixConstraint CreateFromDto(
			Dto.ConstraintClearancesMatrixConstraint instance)
		{
			ConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint =
				new ConstraintClearancesMatrixConstraint();
			constraintClearancesMatrixConstraint.ImportFromDto(instance);
			return constraintClearancesMatrixConstraint;
		}

		/// <summary>
		/// Base fields are read first, then the three matrix fields; ExportToDto writes them in the
		/// same order.
		/// </summary>
		protected void ImportFromDto(Dto.ConstraintClearancesMatrixConstraint instance)
		{
			base.ImportFromDto(instance);
			LayerType = instance.LayerType;
			LayerId = instance.LayerId;
			OverrideClearancePairs = instance.OverrideClearancePairs;
		}

		/// <summary>
		/// The as cast returns null instead of throwing when T is neither
		/// ConstraintClearancesMatrixConstraint nor one of its base types.
		/// </summary>
		public override T Clone<T>() => new ConstraintClearancesMatrixConstraint(this) as T;

		/// <summary>
		/// Like Clone&lt;T&gt;, this returns null when the DTO object cannot be cast to T.
		/// </summary>
		public override T CreateDtoInstance<T>()
		{
			Dto.ConstraintClearancesMatrixConstraint instance = new Dto.ConstraintClearancesMatrixConstraint();
			ExportToDto(instance);
			return instance as T;
		}

		protected void ExportToDto(Dto.ConstraintClearancesMatrixConstraint instance)
		{
			base.ExportToDto(instance);
			instance.LayerType = LayerType;
			instance.LayerId = LayerId;
			instance.OverrideClearancePairs = OverrideClearancePairs;
		}
	}
}
