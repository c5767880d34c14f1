using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// Base of the module's constraint sets: a named group of rules identified by a Guid (a new one
/// unless the caller hands the id read from a file or the schematic).
/// </summary>
public abstract class ConstraintSetData : IConstraintSetData
{
    protected ConstraintSetData(Guid identity)
    {
        Identity = identity;
    }

    public Guid Identity { get; private set; }
    public string Name { get; set; }
    public abstract ConstraintSetType Type { get; }
    public string OriginBoard { get; set; }

    /// <summary>
    /// An imported set gets an identity of its own so it does not clash with the document's sets.
    /// </summary>
    public void GenerateNewIdentity() => Identity = Guid.NewGuid();

    public override string ToString() => Name;
}
