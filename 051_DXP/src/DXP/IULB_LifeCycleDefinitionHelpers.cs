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
    }

    /// <summary>Calls on a vault's revision naming schemes result: the schemes, as above.</summary>
    public static class IULB_RevisionNamingSchemesResultHelper
    {
        public static IInterfaceListAdapter GetRevisionNamingSchemes(IULB_RevisionNamingSchemesResult result) =>
            DotNetHelpers.Factory.CreateInterfaceListAdapter(result.GetRevisionNamingSchemes());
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
