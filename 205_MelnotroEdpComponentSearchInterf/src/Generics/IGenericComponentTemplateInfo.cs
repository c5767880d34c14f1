namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// A server's template of a generic component: its revision, component type and name, and what it
/// is placed from.
/// </summary>
public interface IGenericComponentTemplateInfo
{
    string ServerGuid { get; }

    string TemplateItemRevisionGuid { get; }

    string ComponentTypeGuid { get; }

    string ComponentTypeName { get; }

    string Name { get; }

    Task<GenericComponentPlacementInfo> GetPlacementInfo();
}
