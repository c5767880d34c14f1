namespace Melnotro.Sch.DataModel.Interfaces;

/// <summary>
/// Provides methods for setting or resetting the unique identifier of an owner.
/// </summary>
public interface IUniqueIdOwner
{
    /// <summary>
    /// Sets a unique identifier of an owner to the assigned value.
    /// </summary>
    /// <param name="value">Unique identifier</param>
    void UpdateUniqueId(string value);

    /// <summary>
    /// Resets a unique identifier of an owner, e. g. if this is a unique id of a Sch data object,
    /// this is set to string.Empty (an invalid unique id for the purposes of a serializer,
    /// a new unique id gets serialized then).
    /// </summary>
    void ResetUniqueId();
}
