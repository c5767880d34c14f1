namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// What happens before a component of the given placement kind is placed (for a local library:
/// offering to install a library that is not installed).
/// </summary>
public interface IPlaceBehavior<T>

{
    void PlaceComponent(string libraryGuid);
}
