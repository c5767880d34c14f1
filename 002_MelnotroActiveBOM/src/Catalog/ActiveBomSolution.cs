/*
 * Resolves a manufacturer and part number to the matching part choices of its catalog item and
 * reports data from the best match. Setting either name stores a normalized copy and marks the
 * cache stale. Reading a name or any choice-derived value calls UpdateSolution, which reruns the
 * lookup only when stale or never run. The first read through GetPartChoices subscribes to the
 * item's choice collection, and Dispose removes that subscription.
 */
using System;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Catalog;

/// <summary>
/// One manufacturer and part number pair of a catalog item. Its matching part choices are found
/// lazily and cached until the item's choice collection raises CollectionChanged or the
/// manufacturer or part number is set.
/// </summary>
internal sealed class ActiveBomSolution: Disposable, IActiveBomSolution
{
    /// <summary>
    /// Kept as one delegate instance so the handler added in SubscribeEvents is the same one
    /// removed in UnsubscribeEvents.
    /// </summary>
    private readonly EventHandler partChoicesChanged;
    /// <summary>
    /// Null until the first lookup; while null, UpdateSolution runs regardless of
    /// needPartChoicesUpdate.
    /// </summary>
    private List<IActiveBomPartChoice> partChoices;
    private ISet<string> manufacturerNames;
    private bool eventsSubscribed;
    private string manufacturer;
    private string manufacturerPartNo;
    private bool needPartChoicesUpdate = true;

    public ActiveBomSolution(IActiveBomCatalogItem catalogItem)
    {
        CatalogItem = catalogItem;
        // Only flags the cache; the lookup itself waits for the next read.
        partChoicesChanged = (sender, args) => this.needPartChoicesUpdate = true;
    }

    public ActiveBomSolution(IActiveBomCatalogItem catalogItem, string manufacturer, string manufacturerPartNo)
        : this(catalogItem)
    {
        Manufacturer = manufacturer;
        ManufacturerPartNo = manufacturerPartNo;
        // Resolves at once, which may replace the given names with the spelling of the best
        // matching part choice.
        UpdateSolution();
    }

    public string Manufacturer
    {
        get
        {
            UpdateSolution();
            return manufacturer;
        }
        set
        {
            manufacturer = value;
            needPartChoicesUpdate = true;
            ManufacturerNormalized = NormalizationUtils.NormalizeCompanyName(manufacturer).Intern();
        }
    }

    public string ManufacturerPartNo
    {
        get
        {
            UpdateSolution();
            return manufacturerPartNo;
        }
        set
        {
            manufacturerPartNo = value;
            needPartChoicesUpdate = true;
            ManufacturerPartNoNormalized = NormalizationUtils.NormalizePartNumber(manufacturerPartNo).Intern();
        }
    }
    /// <summary>
    /// These properties re-run the candidate selection on every read and fall back to null, an
    /// empty string or an empty sequence when no choice has manufacturer data.
    /// </summary>
    public string ProviderGuid => FirstPartChoiceWithManufacturerData?.ProviderGuid;

    public string AlnevioId => FirstPartChoiceWithManufacturerData?.AlnevioId;

    public string Description => FirstPartChoiceWithManufacturerData?.Description ?? "";

    public BomLifecycleStatusId LifecycleStatusId =>
        GetPartChoices().FirstOrAnyOrDefault(p => p.LifecycleStatusId != BomLifecycleStatusId.Unknown)?.LifecycleStatusId
        ?? BomLifecycleStatusId.Unknown;

    public string LifecycleStatus => GetPartChoices().FirstOrAnyOrDefault(p => p.LifecycleStatusId != BomLifecycleStatusId.Unknown)?.LifecycleStatus ?? "";

    public ILifecycleIds Lifecycles => FirstPartChoiceWithManufacturerData?.Lifecycles;

    public string ProductPhotoUrl => FirstPartChoiceWithManufacturerData?.ProductPhotoUrl ?? "";

    public IEnumerable<string> Datasheets => FirstPartChoiceWithManufacturerData?.Datasheets ?? Enumerable.Empty<string>();

    public string ManufacturerPackaging => FirstPartChoiceWithManufacturerData?.ManufacturerPackaging ?? "";

    public uint Rank { get; set; }

    public int? VaultRank => FirstPartChoiceWithManufacturerData?.VaultRank;

    public bool NotUsed { get; set; }

    public IEnumerable<IActiveBomPartChoice> PartChoices => PartChoicesWithSuppliers;

    public IActiveBomPartChoice FirstPartChoiceWithManufacturerData
    {
        get
        {
            // Sorted by VaultRank descending, so choices without a VaultRank come last; the sort
            // is stable and keeps list order among ties.
            var candidates = GetPartChoices()
                .Where(p => p.HasManufacturerData())
                .OrderByDescending(o => o.VaultRank)
                .ToList();
            // Prefers a non-lost choice with manufacturer aliases, then any non-lost one, then the
            // top-ranked lost one, and gives null when there are no candidates. Example: A with
            // VaultRank 5 but lost, and B with VaultRank 2, not lost and without aliases, yields
            // B.
            return candidates.FirstOrDefault(p => !p.Lost && p.ManufacturerAliases.Any())
                ?? candidates.FirstOrDefault(p => !p.Lost)
                ?? candidates.FirstOrDefault();
        }
    }

    public IActiveBomPartChoice FirstPartChoiceWithManufacturerDataAndParameters
    {
        get
        {
            var candidates = GetPartChoices()
                .Where(p => p.HasManufacturerData() && p.Parameters.Any())
                .OrderByDescending(o => o.VaultRank)
                .ToList();
            return candidates.FirstOrDefault(p => !p.Lost && p.ManufacturerAliases.Any())
                ?? candidates.FirstOrDefault(p => !p.Lost)
                ?? candidates.FirstOrDefault();
        }
    }

    /// <summary>
    /// Does not trigger a lookup, so before the first UpdateSolution each read gets a new empty
    /// case-insensitive set.
    /// </summary>
    public ISet<string> ManufacturerNames => manufacturerNames ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public string ManufacturerNormalized { get; private set; }

    public string ManufacturerPartNoNormalized { get; private set; }

    public bool Equals(IActiveBomSolution other)
    {
        return EqualityComparer.Equals(this, other);
    }

    public void ImportFrom(IParameterList parameters)
    {
        // The setters mark the cache stale; missing keys fall back to empty names, rank 0 and
        // false.
        Manufacturer = parameters.Get("Manufacturer", "");
        ManufacturerPartNo = parameters.Get("ManufacturerPartNo", "");
        Rank = parameters.Get("Rank", 0u);
        NotUsed = parameters.Get("NotUsed", false);
    }

    public void ExportTo(IParameterList parameters)
    {
        // Read through the getters, so the exported names are those left after resolution,
        // possibly the matched choice's spelling rather than the imported one.
        parameters.Set("Manufacturer", Manufacturer);
        parameters.Set("ManufacturerPartNo", ManufacturerPartNo);
        parameters.Set("Rank", Rank);
        parameters.Set("NotUsed", NotUsed);
    }

    public override bool Equals(object other)
    {
        return EqualityComparer.Equals(this, other as IActiveBomSolution);
    }

    public override int GetHashCode()
    {
        return EqualityComparer.GetHashCode(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && eventsSubscribed)
        {
            UnsubscribeEvents();
        }
    }

    private IEnumerable<IActiveBomPartChoice> GetPartChoices()
    {
        // Subscribing lazily means a solution that is never read never holds a handler on the
        // item's collection.
        if (!eventsSubscribed)
        {
            SubscribeEvents();
        }

        UpdateSolution();

        return partChoices;
    }

    private void UpdateSolution()
    {
        if (partChoices != null && !needPartChoicesUpdate)
        {
            return;
        }

        // Cleared before the lookups because the FirstPartChoiceWithManufacturerData read below
        // re-enters UpdateSolution through GetPartChoices; with partChoices set and the flag
        // false, that nested call returns at once instead of recursing.
        needPartChoicesUpdate = false;
        manufacturerNames = CatalogItem.PartChoices.GetManufacturerNames(manufacturer);
        partChoices = CatalogItem.PartChoices.ForManufacturerMpn(manufacturerNames, manufacturerPartNo).ToList();

        // The best match's own manufacturer and part number replace the stored ones, so later
        // reads and comparisons use its spelling.
        var p = FirstPartChoiceWithManufacturerData;
        if (p != null)
        {
            // The setters set needPartChoicesUpdate to true; saving and restoring it stops this
            // rewrite from invalidating the list just computed, while a stale flag raised before
            // this point is kept.
            var stale = needPartChoicesUpdate;
            Manufacturer = p.Manufacturer;
            ManufacturerPartNo = p.ManufacturerPartNo;
            needPartChoicesUpdate = stale;
        }
    }

    private IEnumerable<IActiveBomPartChoice> PartChoicesWithSuppliers =>
        GetPartChoices().Where(p => p.HasSupplierData());

    private IActiveBomCatalogItem CatalogItem { get; }

    private IEqualityComparer<IActiveBomSolution> EqualityComparer => ActiveBomSolutionEqualityComparer.Default;

    private void SubscribeEvents()
    {
        CatalogItem.PartChoices.CollectionChanged += partChoicesChanged;
        eventsSubscribed = true;
    }

    private void UnsubscribeEvents()
    {
        CatalogItem.PartChoices.CollectionChanged -= partChoicesChanged;
        eventsSubscribed = false;
    }
}
