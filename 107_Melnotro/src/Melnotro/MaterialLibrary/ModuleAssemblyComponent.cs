using System;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Components;
using Melnotro.MaterialLibrary.Module.Component;

namespace Melnotro.MaterialLibrary
{
    public static class ModuleAssemblyComponent
    {
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            var materialLibraryComponentDependency = new ComponentDependency(
                new ComponentId(new Guid("{E662CB27-E848-4AE7-8EE4-877AA8DEFBAD}"), new Version("1.0.0.0")),
                "Material Library",
                "Material Library",
                false);

            var descriptor = new RuntimeComponentDescriptor(
                new ComponentId(new Guid("{3270D1CA-888A-4CBB-ADB0-6BA92069626A}"), new Version("1.0.0.0")),
                ComponentType.Editor,
                "Material Library Module",
                "Material Library Module",
                typeof(MaterialLibraryModuleComponent),
                true,
                new[] { materialLibraryComponentDependency });

            // A single-element array, so the host receives exactly one descriptor.
            return new[] { descriptor };
        }
    }
}
