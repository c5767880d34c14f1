namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Procedure used in association with the AddMemberPredicate function.
/// </summary>
/// <param name="p"><see cref="Primitive"/> for which the predicate was evaluated to true.</param>
/// <param name="aGroup">Group to which the Primitive was added.</param>
public delegate void AddMemberPredicateProcedure2(Primitive p, Container aGroup);
