/*
 * Builds a key that identifies a component: category plus item GUID for managed components,
 * otherwise source path plus name.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    public static class ComponentInfoExtensions
    {
        public static string GetUniqueId(this IComponentInfo info)
        {
            return info.IsManaged ? info.Category + info.ItemGuid : info.SourcePath + info.Name;
        }
    }
}
