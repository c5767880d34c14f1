using System;
using Melnotro.Infrastructure.Components;

namespace Melnotro.MaterialLibrary.Components
{
    /// <summary>The components of the material library others ask for by id.</summary>
    public static class ComponentReferences
    {
        /// <summary>The material library component (CommonAssemblyComponent describes it under this id).</summary>
        public static readonly ComponentReference MlComponent = new ComponentReference(
            new ComponentId(new Guid("{E662CB27-E848-4AE7-8EE4-877AA8DEFBAD}"), new Version(1, 0, 0, 0)), "Material Library", "Material Library");
    }
}
