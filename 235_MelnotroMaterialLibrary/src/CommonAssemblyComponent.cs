using System;

using Melnotro.Infrastructure.Components;
using Melnotro.MaterialLibrary.Component;

namespace Melnotro.MaterialLibrary
{
    public static class CommonAssemblyComponent
    {
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            // The empty ComponentDependency array declares no dependencies on other components.
            var inputsComponentDescriptor = new RuntimeComponentDescriptor(
                new ComponentId(new Guid("{E662CB27-E848-4AE7-8EE4-877AA8DEFBAD}"), new Version(1, 0, 0, 0)),
                ComponentType.InternalApplicationService,
                "Material Library",
                "Material Library",
                typeof(MaterialLibraryComponent),
                true,
                new ComponentDependency[0]);

            return new[] { inputsComponentDescriptor }; 
        }
    }
}
