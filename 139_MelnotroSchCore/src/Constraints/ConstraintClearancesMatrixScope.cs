/*
 * Holds the two ids that every matrix scope has, its own ObjectId and the ConstraintObjectId it
 * refers to. It moves them to and from the shared scope DTO shape for the from-scope and to-scope
 * subclasses.
 */
using System;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
	public abstract class ConstraintClearancesMatrixScope : IConstraintClearancesMatrixScope
	{
		public System.Guid ObjectId { get; set; }

		public System.Guid ConstraintObjectId { get; set; }

		protected ConstraintClearancesMatrixScope()
		{
		}

		protected ConstraintClearancesMatrixScope(ConstraintClearancesMatrixScope constraintClearancesMatrixScope)
		{
			ObjectId = constraintClearancesMatrixScope.ObjectId;
			ConstraintObjectId = constraintClearancesMatrixScope.ConstraintObjectId;
		}

		/// <summary>
		/// Guid.Empty as the constraint object id marks the predefined scope that the matrix and
		/// each from-scope can keep.
		/// </summary>
		public bool IsPredefined() =>
			ConstraintObjectId == System.Guid.Empty;

		/// <summary>
		/// Guid.Parse throws on a malformed id, and a null ConstraintObject throws before its id is
		/// read.
		/// </summary>
		protected void ImportFromDto(Dto.ConstraintClearancesMatrixScope instance)
		{
			ObjectId = System.Guid.Parse(instance.Id);
			ConstraintObjectId = System.Guid.Parse(instance.ConstraintObject.Id);
		}

		protected void ExportToDto(Dto.ConstraintClearancesMatrixScope instance)
		{
			instance.Id = ObjectId.ToString();
			instance.ConstraintObject = new Dto.ConstraintBase { Id = ConstraintObjectId.ToString() };
		}
	}
}
