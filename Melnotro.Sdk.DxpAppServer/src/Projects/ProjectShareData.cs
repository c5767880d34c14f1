namespace Melnotro.Sdk.DxpAppServer.Projects
{
    /// <summary>A project's ACL entries and those of the external users it is shared with.</summary>
    public class ProjectShareData
    {
        public ACLObject[] Acl { get; set; }

        public ACLObject[] ExternalAcl { get; set; }
    }

    /// <summary>What a project's ACL is asked with: organizations, owners, the public entry converted.</summary>
    public class AclRequestOptions
    {
        public bool IncludeOrganizations { get; set; }

        public bool IncludeOwners { get; set; }

        public bool ConvertPublicAcl { get; set; }
    }
}
