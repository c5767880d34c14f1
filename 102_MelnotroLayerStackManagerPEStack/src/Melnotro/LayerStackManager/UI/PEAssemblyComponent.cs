/*
 * Supplies the runtime component descriptors that describe the printed electronics stackup
 * component to the component infrastructure. GetRuntimeComponentDescriptors returns an array with
 * a single descriptor. That descriptor names PEStackupTechnologyComponent as the implementing type
 * and declares a dependency on the "Layer Stack Manager" component at version 1.0.0.0. The
 * infrastructure then creates the component from this type.
 */
#region Using Directives


using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.LayerStackManager.Component;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.PEStackup.Component;

#endregion

namespace Melnotro.LayerStackManager.UI
{
    /// <summary>
    /// Contains entry-points to the printed electronics stackup assembly.
    /// </summary>
    public static class PEAssemblyComponent
    {
        /// <summary>
        /// Returns the RuntimeComponentDescriptors for the printed electronics stackup assembly.
        /// </summary>
        /// <returns>Returns the RuntimeComponentDescriptors for the printed electronics stackup assembly.</returns>
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            // The list is turned into an array, so more descriptors can be added to the list
            // initialiser.
            return
                new List<RuntimeComponentDescriptor>
                {
                    GetPEStackupComponentDescriptor()
                }.ToArray();
        }

        private static RuntimeComponentDescriptor GetPEStackupComponentDescriptor()
        {
            // Identifies the required component by a fixed identifier and version, which must
            // match how that component registers itself.
            var dependency = new ComponentDependency(new ComponentId(new Guid("{6D4841BF-863E-409C-B969-FF8AA7755C3F}"), new Version(1, 0, 0, 0)),
                                                    "Layer Stack Manager",
                                                    "Layer Stack Manager",
                                                    false);

            // Identifies this component by its own fixed identifier and version, marks it as a
            // runtime component and points at PEStackupTechnologyComponent, which takes the owner,
            // parent container and dependencies in its constructor.
            var result = new RuntimeComponentDescriptor(
                new ComponentId(new Guid("{E2359D90-4DA2-4567-87E3-E273BA9E56D5}"), new Version(1, 0, 0, 0)),
                                                        ComponentType.Runtime,
                                                        "Printed Electronics Stackup",
                                                        "Printed Electronics Stackup",
                                                        typeof(PEStackupTechnologyComponent),
                                                        true,
                                                        new ComponentDependency[] { dependency });

            return result;
        }
    }
}
