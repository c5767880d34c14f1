/*
 * Common view of a constraint set: its name, its set type, and whether it suits the current board.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IConstraintSetEntity
{
    bool IsValidForCurrentBoard();
    string GetName();
    ConstraintSetType GetSetType();
}
