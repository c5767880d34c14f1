/*
 * Builds the list of runtime component descriptors for this assembly, which holds a single
 * single-instance module component. The module descriptor names LayerStackManagerModuleComponent
 * as its type and declares dependencies on two other components. Each component is identified by a
 * fixed GUID and version 1.0.0.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Module.Component;

namespace Melnotro.LayerStackManager.Module
{
    public static class ModuleAssemblyComponents
    {
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            var component = new List<RuntimeComponentDescriptor>
            {
                GetModuleComponentDescriptor()
            };
            return component.ToArray();
        }

        private static RuntimeComponentDescriptor GetModuleComponentDescriptor()
        {
            ComponentDependency layerStackManagerComponent = new ComponentDependency(
                new ComponentId(new Guid("6D4841BF-863E-409C-B969-FF8AA7755C3F"), new Version(1, 0, 0, 0)),
               "Layer Stack Manager", "Layer Stack Manager", false);

            ComponentDependency layerStackManagerUIComponent = new ComponentDependency(
                new ComponentId(new Guid("53C7620B-8933-48FF-BE27-878103152B27"), new Version(1, 0, 0, 0)),
                "Layer Stack Manager UI", "Layer Stack Manager UI", false);


            // The module's own id differs from both dependency ids, and the two dependencies are
            // passed as the trailing arguments after the module's type and flag.
            return new RuntimeComponentDescriptor(
                new ComponentId(new Guid("14287296-99C7-48D9-B658-BB33616C029D"), new Version(1, 0, 0, 0)),
                ComponentType.SingleInstance,
                "Layer Stack Manager Dxp Module",
                "Layer Stack Manager Dxp Module",
                typeof(LayerStackManagerModuleComponent),
                true,
                layerStackManagerComponent,
                layerStackManagerUIComponent);
        }

    }
}
