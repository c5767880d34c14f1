/*
 * Looks up designator naming patterns in the defaults held by the injected primitive defaults
 * service, with one lookup for logical object kinds and one for connection types. Both methods
 * read Defaults on every call instead of caching it, so they reflect whatever defaults the service
 * currently exposes. Both return an empty string for values they do not map.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using RT_SystemDesign.ECO;
using Melnotro.Designer.SystemDesign.Services.PrimitiveDefaults;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.Services.PrimitiveDefaults;

#pragma warning disable SA1600 // ElementsMustBeDocumented
[Export(typeof(IPrimitivesDefaultsSettingsService))]
public sealed class PrimitiveDefaultsSettingsService : IPrimitivesDefaultsSettingsService
{
    private IPrimitiveDefaultsService primitiveDefaultsService;

    /// <summary>
    /// MEF builds the service through this constructor and supplies the defaults service.
    /// </summary>
    [ImportingConstructor]
    public PrimitiveDefaultsSettingsService([Import] IPrimitiveDefaultsService primitiveDefaultsService)
    {
        this.primitiveDefaultsService = primitiveDefaultsService;
    }

    public string GetDesignatorPattern(LogicalObjectKind logicalObjectKind)
    {
        var preferences = this.primitiveDefaultsService.Defaults;

        switch (logicalObjectKind)
        {
            // Virtual modules share the module pattern.
            case LogicalObjectKind.Module:
            case LogicalObjectKind.VirtualModule:
                return preferences.Module.Designator.Pattern;
            case LogicalObjectKind.ModuleEntry:
                return preferences.ModuleEntry.Designator.Pattern;
            // Connection entries reuse the module entry pattern rather than having their own.
            case LogicalObjectKind.ConnectionEntry:
                return preferences.ModuleEntry.Designator.Pattern;
            case LogicalObjectKind.PlaceableComponent:
                return preferences.PlaceableComponent.Designator.Pattern;
            case LogicalObjectKind.VirtualModuleEntry:
                return preferences.VirtualModuleEntry.Designator.Pattern;
            // Kinds without a mapping yield an empty pattern instead of throwing.
            default:
                return string.Empty;
        }
    }

    public string GetConnectionDesignatorPattern(TSdConnectionType connectionType)
    {
        var preferences = this.primitiveDefaultsService.Defaults;

        switch (connectionType)
        {
            case TSdConnectionType.sdctDirect:
                return preferences.DirectConnection.Designator.Pattern;
            case TSdConnectionType.sdctCable:
                return preferences.CableConnection.Designator.Pattern;
            case TSdConnectionType.sdctWire:
                return preferences.WireConnection.Designator.Pattern;
            case TSdConnectionType.sdctHarness:
                return preferences.HarnessConnection.Designator.Pattern;
            // Any other connection type also yields an empty pattern.
            default:
                return string.Empty;
        }
    }
}
#pragma warning restore SA1600 // ElementsMustBeDocumented
