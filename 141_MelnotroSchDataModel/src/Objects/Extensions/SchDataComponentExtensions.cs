/*
 * Reports a component as generic when its generic component template GUID is neither null nor
 * empty.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects.Extensions
{
    public static class SchDataComponentExtensions
    {
        public static bool IsGenericComponent(this ISchDataComponent dataComponent)
        {
            return !string.IsNullOrEmpty(dataComponent.GetGenericComponentTemplateGuid());
        }
    }
}
