/*
 * Sets up the primitive defaults options page for harness documents on top of
 * PrimitiveDefaultsProvider. It passes the base class the server name, two string keys, the page
 * service and a PrimitiveDefaultsSCHStateAdapter built for the same server name. LoadLibraries
 * requests the property providers for three harness document kinds. GetBehaviors supplies one
 * behavior that hides position and bookkeeping properties in a list with no group name, plus extra
 * properties for each harness primitive group. IsViewOnly reads the product features to decide
 * whether the page may be edited.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Behaviors;
using Melnotro.OptionsPages.Service.Interfaces;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public class PrimitiveDefaultsOptionsHarnessProvider(
    IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService,
    IPropertyProviderManager propertyProviderManager)
    : PrimitiveDefaultsProvider(HarnessServerName, "DefHarnessPrimitives",
        primitiveDefaultsOptionsPageService, new PrimitiveDefaultsSCHStateAdapter(HarnessServerName),
        "HarnessPrefsForm_DefPrimitives")
{
    /// <summary>
    /// Used both as the server name given to the base class and to build the state adapter, so the
    /// two always refer to the same server.
    /// </summary>
    public const string HarnessServerName = "SCH";

    /// <summary>
    /// These group names key the per-group hide lists in GetBehaviors; changing one makes its hide
    /// list apply to whichever group carries the new name.
    /// </summary>
    public const string Connector = "Harness Component";
    public const string Bundle = "Harness Bundle";
    public const string ConnectionPoint = "Connection Point";
    public const string Wire = "Harness Wire";
    public const string Twist = "Twist";
    public const string Shield = "Shield";
    public const string Splice = "Harness Splice";
    public const string Cable = "Cable";
    public const string WireBreak = "Harness Wire Break";

    protected override void LoadLibraries()
    {
        // The returned providers are discarded; the three lookups are made only for their effect,
        // one for each harness document kind.
        propertyProviderManager.GetProviderByDocumentKind("HarnessWiringDiagram");
        propertyProviderManager.GetProviderByDocumentKind("HarnessLayoutDrawing");
        propertyProviderManager.GetProviderByDocumentKind("HarnessLibrary");
    }

    public override MeasurementSystem DefaultMeasurementSystem => MeasurementSystem.Metric;

    public override IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    {
        // The method is an iterator, so this single behavior is created only when the caller
        // enumerates the result. The first description lists properties without a group name,
        // while each later one pairs a group constant with its own property list.
        yield return new BaseHidePropertyGroupBehavior(viewModel,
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
            new HidePropertyGroupDescription(Bundle,
                "SubLinesContent",
                "AssignableSubLinesContent",
                "AssignedSubLinesContentNames",
                "Vertices",
                "LengthParameterVisible"
            ),
            new HidePropertyGroupDescription(Connector,
                "IsMirrored",
                "Mode",
                "PartInformation",
                "Pins",
                "IsVisibleComponentLibrary",
                "DesignItemId",
                "SourceLibraryName",
                "Part",
                "Comment",
                "CommentVisible",
                "CommentLocked",
                "Description",
                "ComponentKind",
                "ComponentKinds",
                "SupplyChainViewModel"),
            new HidePropertyGroupDescription(ConnectionPoint,
                "Connectors",
                "ConnectorCollectionViewModel",
                "Style"
            ),
            new HidePropertyGroupDescription(Wire,
                "DesignItemId",
                "SourceLibraryName",
                "Vertices"),
            new HidePropertyGroupDescription(Twist,
                "DesignItemId",
                "SourceLibraryName",
                "AssignedWiresData"),
            new HidePropertyGroupDescription(Shield,
                "DesignItemId",
                "SourceLibraryName",
                "AssignedWiresData",
                "Style"),
            new HidePropertyGroupDescription(Splice,
                "Style"),
            new HidePropertyGroupDescription(Cable,
                "DesignItemId",
                "SourceLibraryName",
                "AssignedWiresData"),
            new HidePropertyGroupDescription(WireBreak,
                "Name")
        );
    }
    
    public override bool IsViewOnly
    {
        get
        {
            // Either ProductFeatures or the returned system features may be null; the
            // null-conditional chain then falls back to false, so the page stays editable unless
            // the feature check says otherwise.
            var systemFeatures = EDP.GlobalVars.ProductFeatures?.GetSystemFeatures();
            return systemFeatures?.HarnessDesignViewOnly() ?? false;
        }
    }

}
