using System;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Components;

namespace Melnotro.LayerStackManager.StandardStackup.UI
{
    /// <summary>
    /// The components this assembly implements, found by the layer stack module's component provider
    /// in its folder: the standard stackup technology's UI component, which needs the standard
    /// stackup technology.
    /// </summary>
    public static class StandardUIAssemblyComponent
    {
        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors()
        {
            var standardStackupDependency = new ComponentDependency(
                ComponentReferences.LsmStandardStackupComponent.Id,
                ComponentReferences.LsmStandardStackupComponentName,
                ComponentReferences.LsmStandardStackupComponentDescription,
                isOptional: false);

            return new[]
            {
                new RuntimeComponentDescriptor(
                    ComponentReferences.LsmStandardStackupUIComponent.Id,
                    ComponentType.Library,
                    ComponentReferences.LsmStandardStackupUIComponentName,
                    ComponentReferences.LsmStandardStackupUIComponentDescription,
                    typeof(Component.StandardStackupTechnologyUIComponent),
                    true,
                    new[] { standardStackupDependency })
            };
        }
    }
}
