/*
 * Static one-line forwards to the IComponentTemplate passed in. They return its target vault,
 * lifecycle definition, revision naming scheme, item naming template, default folder, and its
 * parameter, model link and component type lists. Nothing is cached, so each call asks the
 * template again.
 */
using Rt_ComponentLibrary;

namespace ComponentLib
{
    /// <summary>Calls on a component template given as an argument: its sections and lists.</summary>
    public static class IComponentTemplateHelper
    {
        /// <summary>
        /// A null template throws NullReferenceException here, because the method adds no check.
        /// </summary>
        public static IComponentTemplateVault GetTargetVault(IComponentTemplate template) => template.GetTargetVault();

        public static IComponentTemplateLifecyleDefinition GetLifecycleDefinition(IComponentTemplate template) => template.GetLifecycleDefinition();

        public static IComponentTemplateRevisionNamingScheme GetRevisionNamingScheme(IComponentTemplate template) => template.GetRevisionNamingScheme();

        public static IComponentTemplateItemNamingTemplate GetItemNamingTemplate(IComponentTemplate template) => template.GetItemNamingTemplate();

        public static IComponentTemplateDefaultFolder GetDefaultFolder(IComponentTemplate template) => template.GetDefaultFolder();

        public static IComponentTemplateParameterList GetParameters(IComponentTemplate template) => template.GetParameters();

        /// <summary>
        /// Returns the list objects exactly as the template gives them, and their items are reached
        /// through those lists.
        /// </summary>
        public static IComponentTemplateModelLinkList GetModelLinks(IComponentTemplate template) => template.GetModelLinks();

        public static IComponentTemplateComponentTypeList GetComponentTypes(IComponentTemplate template) => template.GetComponentTypes();
    }
}
