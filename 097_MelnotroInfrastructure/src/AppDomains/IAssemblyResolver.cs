using System.Reflection;

namespace Melnotro.Infrastructure.AppDomains
{
    /// <summary>
    /// Finds assemblies the runtime can not load by itself in a set of probe folders.
    /// </summary>
    public interface IAssemblyResolver
    {
        /// <summary>
        /// The assembly of that full or simple name from the first probe folder that holds it, or null.
        /// </summary>
        Assembly Resolve(string assemblyName);
    }
}
