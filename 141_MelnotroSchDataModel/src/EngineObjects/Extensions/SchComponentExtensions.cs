/*
 * Treats a component as managed when it carries a non-empty vault GUID.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class SchComponentExtensions
    {
        public static bool IsManagedComponent(this ISch_Component component)
        {
            return !string.IsNullOrEmpty(component.GetState_VaultGUID());
        }
    }
}
