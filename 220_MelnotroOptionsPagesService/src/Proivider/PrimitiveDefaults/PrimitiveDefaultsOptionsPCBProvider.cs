/*
 * Sets up the primitive defaults options page for PCB documents, giving PrimitiveDefaultsProvider
 * the server name "PCB", two string keys and the page service, with no state adapter.
 * LoadLibraries requests the property provider for the PCB document kind. GetBehaviors returns one
 * behavior that hides a shared list of properties, plus extra lists for the component, rectangle
 * and design view groups.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Behaviors;
using Melnotro.OptionsPages.Service.Interfaces;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public class PrimitiveDefaultsOptionsPCBProvider(
    IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService,
    IPropertyProviderManager propertyProviderManager)
    : PrimitiveDefaultsProvider("PCB", "DefPrimitives",
        primitiveDefaultsOptionsPageService, null, "PCBOptionsForm_DefaultPrimitives")
{
    private const string ComponentPrimitive = "Component";
    private const string RectanglePrimitive = "Rectangle";


    protected override void LoadLibraries() => propertyProviderManager.GetProviderByDocumentKind("PCB");

    public override IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    {
        // Component-source, footprint, comment and designator display properties; the whole array
        // is hidden for the Component group below.
        var commonProperties = new[]
        {
            "Source",
            "IsVisibleComponentLibrary",
            "SourceLibReference",
            "SourceComponentLibrary",
            "IsVisibleVaultSource",
            "SourceDesignator",
            "SourceHierarchicalPath",
            "ChannelOffset",
            "Pattern",
            "SourceFootprintLibrary",
            "FootprintDescription",
            "Parameters",
            "Comment",
            "CommentText",
            "ShowComment",
            "DesignatorText",
            "ShowDesignator"
        };
        
        // Only one behavior is yielded. The first description has no group name, and "Design View"
        // is written as a literal rather than as a constant like the other two groups.
        yield return new BaseHidePropertyGroupBehavior(viewModel,
            new HidePropertyGroupDescription(new[]
            {
                "X",
                "Y",
                "X2",
                "Y2",
                "Rotation",
                "Locked",
                "NetLength",
                "NetClassName",
                "Net",
                "PolySegments",
                "ParentName",
                "ParentDesignator"
            }),
            new HidePropertyGroupDescription(ComponentPrimitive,
                commonProperties),
            new HidePropertyGroupDescription(RectanglePrimitive,
                "XCenter",
                "YCenter",
                "Width",
                "Height"),
            new HidePropertyGroupDescription("Design View",
                "Layers",
                "DefineViewPortCommand")
        );
    }
}
