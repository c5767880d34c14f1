using Rt_ComponentLibrary;

namespace ComponentLib
{
    /// <summary>The entry at an index of a component template's parameter list.</summary>
    public static class IComponentTemplateParameterListHelper
    {
        public static IComponentTemplateParameter Get(IComponentTemplateParameterList list, int index) => list.Get(index);
    }

    /// <summary>The entry at an index of a component template's model link list.</summary>
    public static class IComponentTemplateModelLinkListHelper
    {
        public static IComponentTemplateModelLink Get(IComponentTemplateModelLinkList list, int index) => list.Get(index);
    }

    /// <summary>The entry at an index of a component template's component type list.</summary>
    public static class IComponentTemplateComponentTypeListHelper
    {
        public static IComponentTemplateComponentType Get(IComponentTemplateComponentTypeList list, int index) => list.Get(index);
    }
}
