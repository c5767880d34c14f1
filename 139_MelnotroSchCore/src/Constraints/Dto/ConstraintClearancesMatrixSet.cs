/*
 * Named constraint set whose constraints are clearance matrix constraints.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintClearancesMatrixSet : ConstraintSet<ConstraintClearancesMatrixConstraint>;
