/*
 * Workspace record with mostly nullable fields for identity, ownership, hosting URLs, licence and
 * subscription ids, status and lifetime dates. Only OwnerID and WorkspaceID are plain ints, so
 * they always hold a number rather than null.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    using System;

    public interface IWorkspaceDefinition
    {
        DateTime? Created { get; set; }

        string? Creator { get; set; }

        int? CurrentUser { get; set; }

        string? Description { get; set; }

        string? DisplayHostingURL { get; set; }

        DateTime? ExpirationDate { get; set; }

        string? HostingURL { get; set; }

        bool? IsAdministrator { get; set; }

        bool? IsDefault { get; set; }

        string? LicenseID { get; set; }

        int? LocationID { get; set; }

        string? LocationName { get; set; }

        int? MaxUserCount { get; set; }

        string? Name { get; set; }

        int OwnerID { get; set; }

        string? SessionID { get; set; }

        string? SpaceSubscriptionGUID { get; set; }

        DateTime? StartDate { get; set; }

        int? Status { get; set; }

        string? StatusName { get; set; }

        int WorkspaceID { get; set; }

        int? WorkspaceType { get; set; }

        string? WorkspaceTypeName { get; set; }

        string? ZouraID { get; set; }
    }
}
