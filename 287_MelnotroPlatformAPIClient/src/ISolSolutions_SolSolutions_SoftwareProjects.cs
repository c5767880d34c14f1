using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutions_SolSolutions_SoftwareProjects
    {
        System.DateTimeOffset CreatedAt { get; }
        System.String? CreatedById { get; }
        System.String Description { get; }
        System.String? FolderId { get; }
        System.String Id { get; }
        System.DateTimeOffset? ModifiedAt { get; }
        System.String? ModifiedById { get; }
        System.String Name { get; }
        System.String? RepositoryUrl { get; }
    }
}
