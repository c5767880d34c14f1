namespace Melnotro.BOM.Repository;

using System.Collections.Generic;
using RT_Workspace;

/// <summary>
/// Yields the BOM components of a single document, each in the variation of the repository's
/// variant; not-fitted ones only when the options include them.
/// </summary>
internal sealed class SingleVariantComponentProvider : BaseComponentProvider
{
    public SingleVariantComponentProvider(BomRepository repository) : base(repository)
    {
    }

    public override IEnumerable<IBomRepositoryComponent> GetComponents()
    {
        var document = Repository.Document;
        if (document == null)
        {
            yield break;
        }

        var index = 0;
        foreach (var component in document.Components().AllowedForBom())
        {
            var variation = FindComponentVariation(component);
            if (variation?.DM_VariationKind() == TVariationKind.eVariation_NotFitted && !Repository.Options.IncludeNotFitted)
            {
                continue;
            }

            IComponent? pcbComponent = null;
            if (Repository.Options.IncludePcbParameters)
            {
                // As in the multi-variant provider: a PCB source is its own PCB counterpart.
                pcbComponent = (IsSourcePcbDoc ? null : GetMatchedPcbComponent(component)) ?? component;
            }

            yield return Repository.CreateComponent(component, pcbComponent, ++index, variation);
        }
    }
}
