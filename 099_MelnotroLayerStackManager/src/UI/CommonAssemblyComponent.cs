/*
 * Builds the runtime descriptors that let a component provider find the layer stack manager
 * component and the generic stackup component; Config adds them to the standalone
 * ComponentProvider. The generic descriptor names the other one as a required dependency.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.DefaultComponents.GenericStackupTechnology;
using Melnotro.LayerStackManager.Component;

namespace Melnotro.LayerStackManager.UI;

/// <summary>
/// Provides component descriptions for common LSM components which need to be defined in a
/// place that doesn't cause runtime assembly dependency problems.
/// </summary>
public static class CommonAssemblyComponent
{
    public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
    {
        var descriptors = new List<RuntimeComponentDescriptor>()
        {
            GetGenericComponentDescriptor(),
            GetCommonComponentDescriptor()
        };

        return descriptors.ToArray();
    }

    private static RuntimeComponentDescriptor GetGenericComponentDescriptor()
    {
        // The dependency's Guid and version match the id in GetCommonComponentDescriptor, which
        // ties the generic component to the layer stack manager component; changing one id without
        // the other breaks that link.
        var dependency = new ComponentDependency(
            new ComponentId(
                new Guid("{6D4841BF-863E-409C-B969-FF8AA7755C3F}"),
                new Version("1.0.0.0")),
            displayName: "Layer Stack Manager",
            description: "Layer Stack Manager",
            isOptional: false);

        return new RuntimeComponentDescriptor(
            new ComponentId(new Guid("{C63BDF3D-1D0B-4738-A24D-8F5257630E81}"), new Version("1.0.0.0")),
            ComponentType.Library, displayName: "Generic Stackup", description: "Generic Stackup",
            attributesType: typeof(GenericStackupTechnologyComponent), enabled: true, new[] { dependency });
    }

    private static RuntimeComponentDescriptor GetCommonComponentDescriptor()
    {
        // A Managed component typed by LayerStackManagerComponent, whereas the generic descriptor
        // is a Library component.
        return new RuntimeComponentDescriptor(
            new ComponentId(new Guid("{6D4841BF-863E-409C-B969-FF8AA7755C3F}"), new Version("1.0.0.0")),
            ComponentType.Managed, displayName: "Layer Stack Manager", description: "Layer Stack Manager",
            attributesType: typeof(LayerStackManagerComponent), enabled: true, new ComponentDependency[0] // Components without explicit dependencies
        );
    }
}
