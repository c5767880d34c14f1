using Basic;
using RT_InterfaceListAdapter;
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a vault's life cycle definitions result given as an argument: the definitions, read
    /// through an adapter of the host's list.
    /// </summary>
    public static class IULB_LifeCycleDefinitionsResultHelper
    {
        public static IInterfaceListAdapter GetLifeCycleDefinitions(IULB_LifeCycleDefinitionsResult result) =>
            DotNetHelpers.Factory.CreateInterfaceListAdapter(result.GetLifeCycleDefinitions());

        /// <summary>The first definition, or null when there is none.</summary>
        public static IULB_LifeCycleDefinition GetFirstLifeCycleDefinition(IULB_LifeCycleDefinitionsResult result)
        {
            var definitions = GetLifeCycleDefinitions(result);
            return definitions.GetCount() > 0 ? definitions.Get(0) as IULB_LifeCycleDefinition : null;
        }
    }

    /// <summary>Calls on a vault's revision naming schemes result: the schemes, as above.</summary>
    public static class IULB_RevisionNamingSchemesResultHelper
    {
        public static IInterfaceListAdapter GetRevisionNamingSchemes(IULB_RevisionNamingSchemesResult result) =>
            DotNetHelpers.Factory.CreateInterfaceListAdapter(result.GetRevisionNamingSchemes());

        /// <summary>The first scheme, or null when there is none.</summary>
        public static IULB_RevisionNamingScheme GetFirstRevisionNamingScheme(IULB_RevisionNamingSchemesResult result)
        {
            var schemes = GetRevisionNamingSchemes(result);
            return schemes.GetCount() > 0 ? schemes.Get(0) as IULB_RevisionNamingScheme : null;
        }
    }

    /// <summary>Calls on a life cycle definition given as an argument.</summary>
    public static class IULB_LifeCycleDefinitionHelper
    {
        public static IULB_ContentTypeLink FindContentTypeLink(IULB_LifeCycleDefinition definition, string contentTypeGuid) =>
            definition.FindContentTypeLink(contentTypeGuid);
    }

    /// <summary>Calls on a revision naming scheme given as an argument.</summary>
    public static class IULB_RevisionNamingSchemeHelper
    {
        public static IULB_ContentTypeLink FindContentTypeLink(IULB_RevisionNamingScheme scheme, string contentTypeGuid) =>
            scheme.FindContentTypeLink(contentTypeGuid);
    }
}
