using Rt_ComponentLibrary;

namespace ComponentLib
{
    /// <summary>Calls on a component template's parameter given as an argument.</summary>
    public static class IComponentTemplateParameterHelper
    {
        public static IComponentTemplateParameterValue GetDefaultValue(IComponentTemplateParameter parameter) => parameter.GetDefaultValue();
    }
}
