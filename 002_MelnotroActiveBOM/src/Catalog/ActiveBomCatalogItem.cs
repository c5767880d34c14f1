/*
 * An abstract active-BOM catalog item that holds component-imported and custom parameters, item
 * instances, alternate items and a lazily rebuilt set of solutions. Data enters and leaves along
 * several paths: flat parameter lists with delimited strings, a BOM parameter dictionary for
 * display, another catalog item through Assign or ImportFrom, and repository components. A handler
 * on the part-choice collection only marks solutions as stale, and GetSolutions rebuilds them
 * under a lock, carrying over rank and not-used state. Repeated imports from components compare
 * parameters and record the differing values. Name-to-property mappings are added when Initialize
 * runs, not in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Common;
using Melnotro.BOM.Catalog.Updaters;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.ActiveBOM.Catalog;

internal abstract class ActiveBomCatalogItem : BomCatalogItem,
    IActiveBomCatalogItem
{
    /// <summary>
    /// Display placeholders stored in differentParamsPairs: this one marks a parameter name that
    /// exists on only one side of a comparison.
    /// </summary>
    private const string NoParameterPresentValue = "<no parameter>";
    /// <summary>
    /// Stands in for a null or whitespace value, so a blank value still shows up as a distinct
    /// entry in a difference set.
    /// </summary>
    private const string EmptyParameterValue = "<empty parameter>";

    private readonly BomItemType itemType;

    private readonly IParameterList componentParameters = new ParameterList();
    private readonly IParameterList customParameters = new ParameterList();
    private readonly List<IActiveBomCatalogItemInstance> itemInstances = new List<IActiveBomCatalogItemInstance>();

    private readonly List<IActiveBomCatalogItem> alternateItems = new List<IActiveBomCatalogItem>();
    private readonly List<string> alternativeUniqueIds = new List<string>();

    /// <summary>
    /// Cached solutions built from part choices; the lock below guards the rebuild and the snapshot
    /// taken in GetSolutions.
    /// </summary>
    private readonly HashSet<IActiveBomSolution> solutions = new HashSet<IActiveBomSolution>();
    private readonly object solutionsLock = new object();
    /// <summary>
    /// Kept as a field so the same delegate instance can later be removed from CollectionChanged.
    /// </summary>
    private readonly EventHandler partChoicesChanged;
    /// <summary>
    /// False until the first component import; after that, further component imports compare
    /// parameters instead of copying them.
    /// </summary>
    private bool importedFromComponent;
    /// <summary>
    /// Maps a parameter name to every distinct display value seen across compared imports; both
    /// names and values compare case-insensitively.
    /// </summary>
    private readonly Dictionary<string, HashSet<string>> differentParamsPairs =
        new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Starts true so the first GetSolutions call builds the set even though no change event has
    /// fired yet.
    /// </summary>
    private bool needSolutionsUpdate = true;
    private bool eventsSubscribed;

    protected ActiveBomCatalogItem(IBomCatalog catalog, BomItemType itemType)
        : base(catalog)
    {
        this.itemType = itemType;

        // Only flags the cache as stale, so a burst of collection changes costs one rebuild on the
        // next read.
        this.partChoicesChanged =
            (object sender, EventArgs args) =>
            {
                this.needSolutionsUpdate = true;
            };

        // Mapped parameters sit on top of the custom parameter list; the mappings themselves are
        // added by InitializeParameterMappings.
        this.Parameters = new MappingParameterList(this.customParameters);
    }

    public void Initialize()
    {
        this.InitializeParameterMappings();
    }

    public new IActiveBomCatalog Catalog => (IActiveBomCatalog) base.Catalog;

    public new IActiveBomPartChoiceCollection PartChoices =>
        (IActiveBomPartChoiceCollection) base.PartChoices;

    public BomItemType ItemType => itemType;
    public BomItemStatus Status { get; set; } = BomItemStatus.None;
    public double TargetPrice { get; set; }
    public bool IsUsedInDesign { get; set; } = true;
    public string Note { get; set; }
    public string LineNumber { get; set; }
    public string AlternativeGroupName { get; set; }
    public IList<string> AlternativeUniqueIds => this.alternativeUniqueIds;
    public IParameterList ComponentParameters => this.componentParameters;
    public IParameterList CustomParameters => this.customParameters;
    public IList<IActiveBomCatalogItemInstance> ItemInstances => this.itemInstances;

    /// <summary>
    /// Base registration runs first, then the subclass hook, then every updateable alternate item
    /// registers itself.
    /// </summary>
    public override void RegisterForUpdate(IBomSupplyInfoUpdaters updaters)
    {
        base.RegisterForUpdate(updaters);
        this.DoRegisterForUpdate(updaters);

        // We should manually update our alternate items, since they are not part of base.SupplyInfo.AlternativeParts
        foreach (IBomCatalogItem alternateItem in this.AlternateItems.Updateable())
        {
            alternateItem.RegisterForUpdate(updaters);
        }
    }

    IEnumerable<IActiveBomSolution> IActiveBomCatalogItem.Solutions =>
        this.GetSolutions();

    /// <summary>
    /// Builds a new dictionary on each access, so callers get a snapshot that later imports do not
    /// alter.
    /// </summary>
    public IReadOnlyDictionary<string, IEnumerable<string>> DifferentParamsPairs =>
        this.differentParamsPairs.ToDictionary(
            pair => pair.Key, pair => pair.Value.AsEnumerable());

    /// <summary>
    /// Clearing importedFromComponent makes the next component import a fresh copy rather than a
    /// comparison. IsUsedInDesign becomes false here, although a new item starts as true.
    /// </summary>
    public void Reset()
    {
        this.importedFromComponent = false;
        this.differentParamsPairs.Clear();

        this.Status = BomItemStatus.None;
        this.IsUsedInDesign = false;
    }

    IParameterList IBomCatalogItem.Parameters => this.Parameters;

    /// <summary>
    /// Only Manufacturer items read component parameters; for other types the list is null, so
    /// nothing is compared or stored. The first call imports through the base and stores the
    /// parameters. Later calls only compare and may set DifferentCompParams, and this method never
    /// clears that status. Example: a first import stores Tolerance=1%, and a second import with
    /// Tolerance=5% sets the status and records {1%, 5%}.
    /// </summary>
    public override void ImportFrom(IBomRepositoryComponent component)
    {
        IParameterList componentParameters = this.ItemType == BomItemType.Manufacturer ?
            ParameterList.FromEnumerable(
                component.ComponentParameters.Select(p => new KeyValuePair<string, string>(p.Name, p.Value))) :
            null;

        if (this.importedFromComponent)
        {
            if (componentParameters != null && this.DifferentParametersFound(componentParameters))
            {
                this.Status = BomItemStatus.DifferentCompParams;
            }
        }
        else
        {
            base.ImportFrom(component);

            if (componentParameters != null)
            {
                this.ComponentParameters.SetParameters(componentParameters, true);
            }
        }

        this.importedFromComponent = true;
    }

    /// <summary>
    /// Each field falls back to an empty string, None or 0 when its key is missing. Component
    /// parameters are comma-separated and custom parameters are separated by '¦', both using '"' as
    /// the quote character.
    /// </summary>
    public virtual void ImportFrom(IParameterList parameters)
    {
        this.UniqueId = parameters.Get("UniqueId", "");
        this.DesignItemId = parameters.Get("DesignItemId", "");
        this.ItemSource = parameters.Get("ItemSource", "");
        this.Status = parameters.Get("Status", BomItemStatus.None);
        this.TargetPrice = parameters.Get("TargetPrice", 0D);
        this.Description = parameters.Get("Description", "");
        this.Comment = parameters.Get("UserComments", "");
        this.Note = parameters.Get("Note", "");
        this.LineNumber = parameters.Get("LineNumber", "");
        this.SelectedParametersHash = parameters.Get("SelectedParametersHash", "");

        this.ComponentParameters.SetParameters(parameters.Get("ComponentParameters", ""), ',', true, '"', true);
        this.CustomParameters.SetParameters(parameters.Get("CustomParameters", ""), '¦', true, '"', true);
    }

    /// <summary>
    /// TargetPrice is written only when it is a number not almost equal to zero, so an omitted key
    /// reads back as the 0 default in ImportFrom. ItemType is written here but not read back by
    /// ImportFrom.
    /// </summary>
    public virtual void ExportTo(IParameterList parameters)
    {
        parameters.Set("ItemType", this.ItemType);
        parameters.Set("UniqueId", this.UniqueId);
        parameters.Set("DesignItemId", this.DesignItemId);
        parameters.Set("ItemSource", this.ItemSource);
        parameters.Set("Status", this.Status);
        if (!double.IsNaN(this.TargetPrice) && !this.TargetPrice.AlmostEquals(0D))
        {
            parameters.Set("TargetPrice", this.TargetPrice);
        }

        parameters.Set("Description", this.Description);
        parameters.Set("UserComments", this.Comment);
        parameters.Set("Note", this.Note);
        parameters.Set("LineNumber", this.LineNumber);
        parameters.Set("SelectedParametersHash", this.SelectedParametersHash);

        parameters.Set(
            "ComponentParameters",
            this.ComponentParameters.AsString(',', false, true, '"', true));

        parameters.Set(
            "CustomParameters",
            this.CustomParameters.AsString('¦', false, true, '"', false));
    }

    /// <summary>
    /// Status is added only when it is not None. Custom parameters go in with the ComponentImported
    /// source, and a FormatException skips just that parameter instead of aborting the export.
    /// </summary>
    public override void ExportTo(IBomParameterDictionary parameters)
    {
        base.ExportTo(parameters);

        parameters.SetParameter(
            "ItemType",
            this.ItemType.ToEnumString(true),
            BomParameterSource.Generated);

        parameters.SetParameter(
            "TargetPrice",
            this.TargetPrice.AsMoney(),
            BomParameterSource.Generated);

        parameters.SetParameter(
            "Note",
            this.Note,
            BomParameterSource.Generated);

        parameters.SetParameter(
            "Line #",
            this.LineNumber,
            BomParameterSource.Generated,
            BomParameterStrValueComparer.Natural);

        if (this.Status != BomItemStatus.None)
        {
            parameters.SetParameter(
                "Status",
                this.Status.ToEnumString(),
                BomParameterSource.Generated);
        }

        foreach (KeyValuePair<string, string> param in this.CustomParameters)
        {
            try
            {
                parameters.SetParameter(
                    param.Key,
                    param.Value,
                    BomParameterSource.ComponentImported);
            }
            catch (FormatException)
            {
                // do nothing
            }
        }
    }

    /// <summary>
    /// Merges rather than replaces links, part choices and alternates. Adding part choices can mark
    /// solutions stale, so the GetSolutions call below works from the merged choices.
    /// </summary>
    public void ImportFrom(IActiveBomCatalogItem source)
    {
        this.SupplyInfo.ManufacturerLinks.Assign(source.ManufacturerLinks);
        this.PartChoices.AddRange(source.PartChoices);

        this.Note = source.Note;
        this.LineNumber = source.LineNumber;
        this.CustomParameters.AsCopyable().Assign(source.CustomParameters);

        this.AlternateItems.AddRange(source.AlternateItems);

        // Matching relies on the solution type's own equality, so a source solution pairs with a
        // rebuilt solution that compares equal.
        var sourceSolutions = source.Solutions.ToHashSet();

        foreach (IActiveBomSolution solution in this.GetSolutions().ToList())
        {
            // Settings are copied by exporting the source solution to a temporary list and
            // importing that into the local one. Source solutions with no local match are ignored.
            if (sourceSolutions.TryGetValue(solution, out IActiveBomSolution sourceSolution))
            {
                var sourceParameters = new ParameterList();
                sourceSolution.AsExportable<IParameterList>().ExportTo(sourceParameters);
                solution.AsImportable<IParameterList>().ImportFrom(sourceParameters);
            }
        }
    }

    /// <summary>
    /// Base fields are copied first, then the active-BOM fields. Item instances are recreated
    /// through the factory with this item as owner rather than shared with the other item.
    /// </summary>
    public virtual void Assign(IActiveBomCatalogItem other)
    {
        ((IBomCatalogItem) this).AsCopyable().Assign((IBomCatalogItem) other);

        this.TargetPrice = other.TargetPrice;
        this.Note = other.Note;
        this.LineNumber = other.LineNumber;

        this.ComponentParameters.AsCopyable().Assign(other.AsObject().ComponentParameters);
        this.CustomParameters.AsCopyable().Assign(other.CustomParameters);

        this.ItemInstances.Assign(
            other.ItemInstances.Select(itemInstance => this.Catalog.Factory.CreateItemInstance(this, itemInstance)));
    }

    /// <summary>
    /// Same as Assign; CopyTo below runs the same copy in the opposite direction.
    /// </summary>
    public void CopyFrom(IActiveBomCatalogItem source)
    {
        this.Assign(source);
    }

    public void CopyTo(IActiveBomCatalogItem destination)
    {
        destination.AsCopyable().Assign(this);
    }

    protected override void AssignAlternateItems(IBomCatalogItem other)
    {
        // Alternates are cast to the active interface, so each one must implement
        // IActiveBomCatalogItem or the cast throws.
        this.AlternateItems.Assign(other.AlternateItems.Select(item => (IActiveBomCatalogItem) item));
    }

    internal ISet<IActiveBomSolution> Solutions => this.solutions;

    /// <summary>
    /// Override point for subclasses to register extra updaters; it runs after the base
    /// registration.
    /// </summary>
    protected virtual void DoRegisterForUpdate(IBomSupplyInfoUpdaters updaters)
    {
        // do nothing
    }

    protected MappingParameterList Parameters { get; }

    /// <summary>
    /// ItemType gets only a getter, so it is read-only through Parameters. Some names differ from
    /// the flat export keys: ItemSource is exposed as "SourceLibraryName" and Comment as "Comment"
    /// rather than "UserComments".
    /// </summary>
    protected virtual void InitializeParameterMappings()
    {
        this.Parameters.AddMapping(
            "ItemType",
            ParameterMapping<BomItemType>.Create(() => this.ItemType));

        this.Parameters.AddMapping(
            "UniqueId",
            ParameterMapping<string>.Create(() => this.UniqueId, value => this.UniqueId = value));

        this.Parameters.AddMapping(
            "SourceLibraryName",
            ParameterMapping<string>.Create(() => this.ItemSource, value => this.ItemSource = value));

        this.Parameters.AddMapping(
            "DesignItemId",
            ParameterMapping<string>.Create(() => this.DesignItemId, value => this.DesignItemId = value));

        this.Parameters.AddMapping(
            "Status",
            ParameterMapping<BomItemStatus>.Create(() => this.Status, value => this.Status = value));

        this.Parameters.AddMapping(
            "TargetPrice",
            ParameterMapping<double>.Create(() => this.TargetPrice, value => this.TargetPrice = value));

        this.Parameters.AddMapping(
            "Description",
            ParameterMapping<string>.Create(() => this.Description, value => this.Description = value));

        this.Parameters.AddMapping(
            "Comment",
            ParameterMapping<string>.Create(() => this.Comment, value => this.Comment = value));

        this.Parameters.AddMapping(
            "Note",
            ParameterMapping<string>.Create(() => this.Note, value => this.Note = value));

        this.Parameters.AddMapping(
            "Line #",
            ParameterMapping<string>.Create(() => this.LineNumber, value => this.LineNumber = value));
    }

    /// <summary>
    /// Parameters whose group state is Separate are skipped on both sides. The first pass checks
    /// item parameters against the component and the second finds names that exist only on the
    /// component. Two blank values never count as a difference, and equality ignores case. Example:
    /// 10k versus 10K matches, while blank versus 5% records {&lt;empty parameter&gt;, 5%}.
    /// </summary>
    private bool DifferentParametersFound(IParameterList compParams)
    {
        bool retVal = false;

        var groupParameters = new HashSet<string>(this.Catalog.GroupParameters
            .Where(p => p.Item2 == BomGroupParameterState.Separate)
            .Select(p => p.Item1),
            StringComparer.OrdinalIgnoreCase);

        foreach (KeyValuePair<string, string> param in this.ComponentParameters)
        {
            string paramName = param.Key;
            string paramValue = param.Value;
            if (groupParameters.Contains(paramName))
            {
                continue;
            }

            if (compParams.TryGet(paramName, out string otherParamValue))
            {
                if ((!string.IsNullOrWhiteSpace(paramValue)
                     || !string.IsNullOrWhiteSpace(otherParamValue))
                    && !string.Equals(paramValue, otherParamValue, StringComparison.OrdinalIgnoreCase))
                {
                    AddDifferentParamsPair(paramName, paramValue, otherParamValue);
                    retVal = true;
                }
            }
            else if (!string.IsNullOrWhiteSpace(paramValue))
            {
                AddDifferentParamsPair(paramName, paramValue, NoParameterPresentValue);
                retVal = true;
            }
        }

        foreach (KeyValuePair<string, string> param in compParams)
        {
            string paramName = param.Key;
            string paramValue = param.Value;

            if (!string.IsNullOrWhiteSpace(paramValue) &&
                !groupParameters.Contains(paramName) &&
                !this.ComponentParameters.Contains(paramName))
            {
                AddDifferentParamsPair(paramName, NoParameterPresentValue, paramValue);
                retVal = true;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Both sides go into one set per name, so values gather across repeated imports and duplicates
    /// collapse case-insensitively.
    /// </summary>
    private void AddDifferentParamsPair(string paramName, string itemParamValue, string componentParamValue)
    {
        if (!this.differentParamsPairs.TryGetValue(paramName, out HashSet<string> pairSet))
        {
            pairSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.differentParamsPairs[paramName] = pairSet;
        }

        pairSet.Add(this.MakeDisplayParamValue(itemParamValue));
        pairSet.Add(this.MakeDisplayParamValue(componentParamValue));
    }

    private string MakeDisplayParamValue(string value)
    {
        return string.IsNullOrWhiteSpace(value) ?
            EmptyParameterValue :
            value;
    }

    private IActiveBomSolution CreateSolution(IActiveBomPartChoice partChoice) =>
        this.Catalog.Factory.CreateSolution(
            this,
            partChoice.Manufacturer,
            partChoice.ManufacturerPartNo);

    /// <summary>
    /// Part choices are grouped by manufacturer and MPN, and each group yields one solution from
    /// its first choice. For example, three choices sharing one MPN produce a single solution.
    /// </summary>
    private void UpdateSolutions()
    {
        // Creating new solutions before clearing the old set
        // to carry over their settings
        List<IActiveBomSolution> newSolutions = this.PartChoices.GroupByManufacturerMpn()
            .Select(partChoiceGroup => this.CreateSolution(partChoiceGroup.First())).ToList();

        foreach (IActiveBomSolution solution in newSolutions)
        {
            // keeping rank and not-used state from old values
            if (this.solutions.TryGetValue(solution, out IActiveBomSolution oldSolution))
            {
                solution.Rank = oldSolution.Rank;
                solution.NotUsed = oldSolution.NotUsed;
            }
        }

        // Disposing old solutions
        this.solutions.OfType<IDisposable>().ForEach(s => s.Dispose());
        this.solutions.Clear();
        this.solutions.AddRange(newSolutions);
    }

    /// <summary>
    /// Subscription happens on the first read, and changes made before it are covered by the
    /// initial stale flag. The returned list is a copy, so callers can enumerate it while a later
    /// call rebuilds the set.
    /// </summary>
    private IEnumerable<IActiveBomSolution> GetSolutions()
    {
        if (!this.eventsSubscribed)
        {
            this.SubscribeEvents();
        }

        lock (this.solutionsLock)
        {
            if (this.needSolutionsUpdate)
            {
                this.UpdateSolutions();
                this.needSolutionsUpdate = false;
            }

            return this.solutions.ToList();
        }
    }

    private void SubscribeEvents()
    {
        this.PartChoices.CollectionChanged += this.partChoicesChanged;
        this.eventsSubscribed = true;
    }

    /// <summary>
    /// Removes the same handler instance added in SubscribeEvents. Clearing the flag makes the next
    /// GetSolutions subscribe again.
    /// </summary>
    private void UnsubscribeEvents()
    {
        this.PartChoices.CollectionChanged -= this.partChoicesChanged;
        this.eventsSubscribed = false;
    }
}
