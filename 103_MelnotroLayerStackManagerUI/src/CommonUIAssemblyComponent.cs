/*
 * Builds the runtime component descriptors that register two UI library components, each with one
 * required dependency on another component identified by a GUID and version 1.0.0.0.
 * GetRuntimeComponentDescriptors collects the results of the two private factory methods into an
 * array in a fixed order: the generic stackup UI descriptor first, then the layer stack manager UI
 * descriptor. Both factories follow the same pattern: build the dependency first, then the
 * descriptor that carries it.
 */
using Melnotro.Infrastructure.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.UI
{
    public static class CommonUIAssemblyComponent
    {
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            List<RuntimeComponentDescriptor> module = new List<RuntimeComponentDescriptor> {
                GetGenericUIComponentDescriptor(),
                GetUIComponentDescriptor()
            };
            return module.ToArray();
        }

        private static RuntimeComponentDescriptor GetGenericUIComponentDescriptor()
        {
            var dependency = new ComponentDependency(new ComponentId(new Guid("{C63BDF3D-1D0B-4738-A24D-8F5257630E81}"), new Version("1.0.0.0")),
                "Generic Stackup", "Generic Stackup", isOptional: false);

            return new RuntimeComponentDescriptor(new ComponentId(
               new Guid("{F6F072BB-5E11-4F46-82F6-8C898E635BE8}"), new Version("1.0.0.0")),
               ComponentType.Library, "Generic Stackup UI", "Generic Stackup UI",
               typeof(DefaultComponents.GenericStackupTechnology.GenericStackupTechnologyUIComponent),
               true, new ComponentDependency[] { dependency });
        }

        private static RuntimeComponentDescriptor GetUIComponentDescriptor()
        {
            var dependency = new ComponentDependency(new ComponentId(new Guid("{6D4841BF-863E-409C-B969-FF8AA7755C3F}"), new Version("1.0.0.0")),
                "Layer Stack Manager", "Layer Stack Manager", isOptional: false);

            // The dependency built above is the only entry in this descriptor's dependency array,
            // and the descriptor points at the layer stack manager UI component type.
            return new RuntimeComponentDescriptor(new ComponentId(
               new Guid("{53C7620B-8933-48FF-BE27-878103152B27}"), new Version("1.0.0.0")),
               ComponentType.Library, "Layer Stack Manager UI", "Layer Stack Manager UI",
               typeof(Component.LayerStackManagerUIComponent),
               true, new ComponentDependency[] { dependency });
        }
    }
}
