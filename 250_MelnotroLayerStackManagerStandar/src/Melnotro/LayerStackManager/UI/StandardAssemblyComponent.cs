/*
 * Describes the standard stackup to the component runtime as a single technology component
 * descriptor. The descriptor names the class that implements the component and declares a required
 * dependency on the Layer Stack Manager component. GetRuntimeComponentDescriptors returns an array
 * holding just that descriptor.
 */
using System;
using System.Collections.Generic;

using Melnotro.Infrastructure.Components;

namespace Melnotro.LayerStackManager.UI
{
    /// <summary>
    /// Provide methods used to describe the application
    /// component...
    /// </summary>
    public static class StandardAssemblyComponent
    {
        #region . GetRuntimeComponentDescriptors .
        /// <summary>
        /// Return a collection of RuntimeComponentDescriptors that 
        /// describe the components implemented by this assembly...
        /// </summary>
        /// <returns></returns>
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            // The list receives one entry, so the returned array has length one.
            var list = new List<RuntimeComponentDescriptor>();

            list.Add(GetStandardStackupComponentDescriptor());
            
            return list.ToArray();
        }
        #endregion

        #region . Private Methods .
        /// <summary>
        /// Both the dependency and this component are identified by a GUID with version 1.0.0.0.
        /// Passing isOptional false makes the Layer Stack Manager a required dependency.
        /// </summary>
        private static RuntimeComponentDescriptor GetStandardStackupComponentDescriptor()
        {
            // Layer Stack Manager
            var layerStackManagerDependency = new ComponentDependency(
                new ComponentId(new Guid("{6D4841BF-863E-409C-B969-FF8AA7755C3F}"), new Version("1.0.0.0")),
                "Layer Stack Manager",
                "Layer Stack Manager",
                isOptional: false
            );

            // self
            var componentId = new ComponentId(new Guid("{47B7FCBA-C499-4DAC-A588-8FD99B598A93}"), new Version("1.0.0.0"));

            // The type argument is the class the runtime instantiates. Its constructor receives
            // the owner, the parent container and the resolved dependencies, which match this
            // descriptor's single dependency entry.
            var runtimeComponentDescriptor = new RuntimeComponentDescriptor(
                componentId,
                ComponentType.TechnologyComponent,
                "Standard Stackup",
                "Standard Stackup", 
                typeof(Melnotro.LayerStackManager.StandardStackup.Component.StandardStackupTechnologyComponent), 
                true,
                new ComponentDependency[] { layerStackManagerDependency }
            ); 

            return runtimeComponentDescriptor;
        }
        #endregion
    }
}
