using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Visualization.UI.Component;

namespace Melnotro.LayerStackManager.UI
{
    /// <summary>
    /// Entry point that lists this assembly's components for the component loader.
    /// </summary>
    public static class VisualizationUIAssemblyComponent {
        // List<> is used instead of Array to support LINQ query in future.
        // Caller will be using RuntimeComponentDescriptorArray.ToArray() and
        // internal implementation may be changed to new List<>() when necessary.
        /// <summary>
        /// Returns array of RuntimeComponentDescriptors for 3D Visualization.
        /// </summary>
        /// <returns>Array of RuntimeComponentDescriptors for 3D Visualization.</returns>
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            var runtimeComponentDescriptorArray = new List<RuntimeComponentDescriptor> {
                GetVisualizationUIComponentDescriptor()
            };

            return runtimeComponentDescriptorArray.ToArray();
        }

        /// <summary>
        /// Descriptor for 3D Visualization.
        /// </summary>
        /// <returns>Descriptor for 3D Visualization UI.</returns>
        static RuntimeComponentDescriptor GetVisualizationUIComponentDescriptor() {
            const string componentDisplayName = "3D Visualizer";
            const string componentDescription = "3D Visualizer UI";

            // This id and version identify the component to the loader; changing them makes it a
            // different component.
            var componentId = new ComponentId(new Guid("{E4E8FFAB-186B-41FA-8736-5C0807AF9A04}"), new Version("1.0.0.0"));

            // Declares no dependencies, so the loader may create this component without waiting
            // for others.
            var descriptor = new RuntimeComponentDescriptor(componentId, ComponentType.User, componentDisplayName,
                                                            componentDescription, typeof(VisualizationUIComponent),
                                                            true, new ComponentDependency[] { });

            return descriptor;
        }
    }
}
