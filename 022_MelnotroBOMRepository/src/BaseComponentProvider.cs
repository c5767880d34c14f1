/*
 * Base class for providers that produce a BomRepository's components; each subclass supplies
 * GetComponents. It offers two lookups. One finds a component's variation in the repository's
 * active project variant or in a given one. The other matches a component to the PCB component
 * with the same unique id. Both read the repository's current state on every call instead of
 * caching it.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Collections.Generic;
using RT_Workspace;

internal abstract class BaseComponentProvider : IBomRepositoryComponentProvider
{
    public abstract IEnumerable<IBomRepositoryComponent> GetComponents();

    /// <summary>
    /// Marker compared against a component's unique id path to detect the alias case in
    /// FindComponentVariation.
    /// </summary>
    private const string UnidentifiedPart = "$$$";

    private readonly BomRepository repository;

    public BaseComponentProvider(BomRepository repository)
    {
        this.repository = repository;
    }

    protected BomRepository Repository => repository;

    protected IComponentVariation? FindComponentVariation(IComponent component)
    {
        return FindComponentVariation(Repository.ProjectVariant, component);
    }

    /// <summary>
    /// Returns null when there is no project variant. For inferred objects, the text from '@'
    /// onward is removed before the lookup. If nothing matches and the unique id path equals the
    /// marker, the lookup is retried with the unique id name, stripped the same way.
    /// </summary>
    protected IComponentVariation? FindComponentVariation(IProjectVariant? projectVariant, IComponent component)
    {
        if (projectVariant == null)
        {
            return null;
        }

        string uniqueId = component.DM_IsInferredObject()
            ? CopyUniqueIdWithoutVariant(component.DM_UniqueId())
            : component.DM_UniqueId();

        IComponentVariation? componentVariation = projectVariant.DM_FindComponentVariationByUniqueId(uniqueId);

        // special case for aliases
        if (componentVariation == null && component.DM_UniqueIdPath() == UnidentifiedPart)
        {
            uniqueId = component.DM_IsInferredObject()
                ? CopyUniqueIdWithoutVariant(component.DM_UniqueIdName())
                : component.DM_UniqueIdName();

            componentVariation = projectVariant.DM_FindComponentVariationByUniqueId(uniqueId);
        }

        return componentVariation;
    }

    /// <summary>
    /// Keeps the text before the first '@'; for example, "U1@2" gives "U1". Input without '@' is
    /// returned unchanged.
    /// </summary>
    protected string CopyUniqueIdWithoutVariant(string fullUniqueId)
    {
        int indexOfAt = fullUniqueId.IndexOf('@');

        if (indexOfAt < 0)
        {
            return fullUniqueId;
        }

        return fullUniqueId.Substring(0, indexOfAt);
    }

    protected bool IsSourcePcbDoc
        => Repository.DocumentKind == "PCB" || Repository.DocumentKind == "MultiBoardAssembly";

    /// <summary>
    /// Scans every component of the PCB document and compares unique ids case-insensitively; the
    /// first match wins. Returns null when there is no PCB document or the component's unique id is
    /// empty.
    /// </summary>
    protected IComponent? GetMatchedPcbComponent(IComponent component)
    {
        IDocument? pcbDocument = Repository.PcbDocument;
        if (pcbDocument == null)
        {
            return null;
        }

        string uniqueId = component.DM_UniqueId();
        if (String.IsNullOrEmpty(uniqueId))
        {
            return null;
        }

        foreach (IComponent pcbComponent in pcbDocument.Components())
        {
            if (uniqueId.Equals(pcbComponent.DM_UniqueId(), StringComparison.OrdinalIgnoreCase))
            {
                return pcbComponent;
            }
        }

        return null;
    }
}
