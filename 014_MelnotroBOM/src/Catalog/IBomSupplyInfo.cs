/*
 * The supply side of an item: its part choices, manufacturer links, vault link flag and parameter
 * source. UpdatePartChoices takes new choices and returns a flag. IsUpdated and UpdateResult
 * report on updating.
 */
using System.Collections.Generic;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    public interface IBomSupplyInfo
    {
        IBomPartChoiceCollection PartChoices { get; }
        List<IBomManufacturerLink> ManufacturerLinks { get; }

        bool LinkedToVault { get; }
        BomParameterSource ParameterSource { get; }
        bool IsUpdated { get; }

        bool UpdatePartChoices(IEnumerable<IBomPartChoice> partChoices);

        IAggregateResult UpdateResult { get; }
    }
}
