/*
 * Forwards each call unchanged to the IComponentLibraryManager passed in, either creating template
 * parts or returning the current component library. A null manager throws NullReferenceException
 * at the call.
 */
using Rt_ComponentLibrary;

namespace ComponentLib
{
    /// <summary>Calls on a component library manager given as an argument.</summary>
    public static class IComponentLibraryManagerHelper
    {
        /// <summary>
        /// The template, parameter, model link and component type objects come from the manager,
        /// and none of them is attached to a template here.
        /// </summary>
        public static IComponentTemplate CreateTemplate(IComponentLibraryManager manager) => manager.CreateTemplate();

        public static IComponentTemplateParameter CreateTemplateParameter(IComponentLibraryManager manager) => manager.CreateTemplateParameter();

        public static IComponentTemplateModelLink CreateTemplateModelLink(IComponentLibraryManager manager) => manager.CreateTemplateModelLink();

        public static IComponentTemplateComponentType CreateTemplateComponentType(IComponentLibraryManager manager) => manager.CreateTemplateComponentType();

        public static IComponentLibraryDocument GetCurrentComponentLibrary(IComponentLibraryManager manager) => manager.GetCurrentComponentLibrary();
    }
}
