/*
 * Sets up the schematic primitive defaults options page. The base provider gets the server name
 * "SCH", two string keys, the page service and a state adapter for that server, and the default
 * measurement system is metric. GetBehaviors builds two arrays of hide descriptions and hands both
 * to one BaseHidePropertyGroupBehavior. The first array holds the general list and the per-group
 * lists; the second holds only the bus entry coordinates.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Behaviors;
using Melnotro.OptionsPages.Service.Interfaces;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public class PrimitiveDefaultsOptionsSCHProvider(
    IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService,
    IPropertyProviderManager propertyProviderManager)
    : PrimitiveDefaultsProvider(SchServerName, "DefPrimitives",
        primitiveDefaultsOptionsPageService, new PrimitiveDefaultsSCHStateAdapter(SchServerName),
        "SchPrefsForm_DefPrimitives")
{
    public const string SchServerName = "SCH";
    
    public const string Part = "Component";
    public const string NoErc = "No ERC";
    public const string BusEntry = "Bus Entry";

    /// <summary>
    /// The server name doubles as the document kind, so changing SchServerName also changes which
    /// provider is looked up.
    /// </summary>
    protected override void LoadLibraries() => propertyProviderManager.GetProviderByDocumentKind(SchServerName);

    public override MeasurementSystem DefaultMeasurementSystem => MeasurementSystem.Metric;

    public override IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    {
        var filterGroups = new[]
        {
            new HidePropertyGroupDescription(new[]
            {
                "X",
                "Y",
                "X2",
                "Y2",
                "Rotation",
                "Locked",
                "Vertices",
                "Entries",
                "EntryCollectionViewModel",
                "IsVisibleVaultSource",
                "Source",
                "FileName",
                "FullPath",
                "SymbolType"
            }), 
            new HidePropertyGroupDescription(Part,
                "IsMirrored",
                "Mode",
                "PartInformation",
                "Pins",
                "IsVisibleComponentLibrary",
                "DesignItemId",
                "SourceLibraryName"),
            new HidePropertyGroupDescription(NoErc,
                "SuppressAll")
        };
        // Passed to the behavior constructor as a separate argument from filterGroups; X, Y, X2
        // and Y2 appear in both arrays.
        var hideGroups = new[]
        {
            new HidePropertyGroupDescription(BusEntry,
                "X",
                "Y",
                "X2",
                "Y2")
        };
        yield return new BaseHidePropertyGroupBehavior(viewModel, filterGroups, hideGroups);
    }
}
