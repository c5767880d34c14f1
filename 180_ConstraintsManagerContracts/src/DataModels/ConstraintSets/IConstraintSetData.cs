namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// A named set of rules that scopes can be assigned; GenerateNewIdentity gives an imported set an
/// identity of its own.
/// </summary>
public interface IConstraintSetData
{
    Guid Identity { get; }
    string Name { get; }
    ConstraintSetType Type { get; }

    /// <summary>
    /// The board the set was taken from; empty for a set that belongs to no board.
    /// </summary>
    string OriginBoard { get; set; }
    void GenerateNewIdentity();
}
