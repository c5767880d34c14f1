/*
 * Common base for rule modification info, giving the data domain involved.
 */
using ConstraintsManager.Contracts.DataModels;

namespace ConstraintsManager.Contracts.Undo.ModInfo;

public interface IRuleModificationInfoBase
{
    DataDomain Domain { get; }
}
