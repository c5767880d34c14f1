/*
 * Turns each component of the flattened document that carries an SDM_Ref_Designator parameter into
 * a system function adapter. Each such adapter holds exactly one hardware component and no
 * software components or ports. The function is named after the file of the document that owns the
 * component's first sub-part, and the project name comes from the project file name without its
 * extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors.System;

public class SystemFunctionAdaptersCollector
{
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public SystemFunctionAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }

    public IReadOnlyList<SystemFunctionAdapter> Collect()
    {
        var systemFunctionAdapters = new List<SystemFunctionAdapter>();

        foreach (IComponent component in UDMUtils.GetObjects(docFlattenedAdapter.DM_ComponentCount(), docFlattenedAdapter.DM_Components))
        {
            // Components without this parameter are skipped and produce no function.
            if (component.DM_GetParameterByName("SDM_Ref_Designator") is { } isDM_RefDesignatorParam)
            {
                var systemHardwareComponentAdapter = new SystemHardwareComponentAdapter(Layer3Id.Create(), isDM_RefDesignatorParam.DM_Value(), component.DM_PartType(), null, component, docFlattenedAdapter, CollectPinsFromComponent(component, isDM_RefDesignatorParam.DM_Value()));
                var componentHardwarePath = component.DM_SubParts(0).DM_OwnerDocument().DM_FullPath();
                var systemFunctionFilename = PathHelper.GetFileNameWithoutExtension(componentHardwarePath);
                
                systemFunctionAdapters.Add(new SystemFunctionAdapter(Layer3Id.Create(),
                    systemFunctionFilename,
                    docFlattenedAdapter.Project.ProjectOptions.ManagedProjectGrid,
                    PathHelper.GetFileNameWithoutExtension(docFlattenedAdapter.Project.ProjectData.ProjectFilePath),
                    new[] { systemHardwareComponentAdapter },
                    Array.Empty<SystemSoftwareComponentAdapter>(),
                    Array.Empty<SystemPortAdapter>(),
                    null,
                    docFlattenedAdapter,
                    componentHardwarePath));
            }
        }

        return systemFunctionAdapters;
    }

    private static IEnumerable<SystemPinAdapter> CollectPinsFromComponent(IComponent component, string sdmRefDesignatorParam)
    {
        // The Select is lazy, so pin adapters are built only when the sequence is enumerated. Each
        // gets a default id and the ref designator in both of the last two arguments.
        return UDMUtils.GetObjects(component.DM_PinCount(), component.DM_Pins).Select(pin => new SystemPinAdapter(default,
            pin.DM_PinNumber(),
            pin.DM_PinName(),
            string.Empty,
            qw(pin),
            sdmRefDesignatorParam,
            sdmRefDesignatorParam));
    }

    /// <summary>
    /// Joins the pin's selected functions with semicolons, so ["GPIO", "UART_TX"] becomes
    /// "GPIO;UART_TX". A pin that is not a NetItemPinAdapter yields an empty string.
    /// </summary>
    internal static string qw(INetItem pin)
    {
        return string.Join(";", (pin as NetItemPinAdapter)?.Info.Value.SelectedFunctions ?? global::System.Array.Empty<string>());
    }
}
