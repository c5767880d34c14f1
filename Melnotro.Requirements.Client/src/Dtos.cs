/*
 * Data shapes exchanged as JSON with the requirements service. They are request bodies for
 * searching, linking and setting a status, and answers holding requirements, project-block
 * mappings and connection details. They carry no logic: RequirementsApiClient's settings write
 * enums by name and leave null properties out of request bodies.
 */
namespace Melnotro.Requirements.Client
{
    using System;
    using System.Collections.Generic;
    using Melnotro.Requirements.Contracts.Models;

    /// <summary>The requirements of a project's linked block.</summary>
    public class RequirementsDto
    {
        /// <summary>
        /// Stays null, not empty, when the answer has no Items property.
        /// </summary>
        public List<RequirementDto> Items { get; set; }
    }

    public class RequirementDto
    {
        public string Id { get; set; }
        public Uri Url { get; set; }
        public string Identifier { get; set; }
        public string Text { get; set; }
        public string TextHtml { get; set; }
        public string Title { get; set; }
        public long TotalItems { get; set; }
        public long VerifiedItems { get; set; }
        public RequirementVerificationSummary VerificationSummary { get; set; }
        public List<RequirementVerificationItemDto> VerificationItems { get; set; }
        public List<LinkedAnnotationDto> LinkedAnnotations { get; set; }
    }

    public class RequirementVerificationItemDto
    {
        public string VerificationItemId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Fully qualified because inside this namespace the plain name VerificationStatus resolves
        /// to the local enum below. The request DTO uses the local one, and both travel as member
        /// names.
        /// </summary>
        public Contracts.Models.VerificationStatus Status { get; set; }
        public string LastItemRunId { get; set; }
    }

    public class LinkedAnnotationDto
    {
        public string AnnotationId { get; set; }
        public string Title { get; set; }
        public int ThreadId { get; set; }
        public string TaskHrid { get; set; }
        public string RequirementThreadNo { get; set; }
    }

    public class ProjectBlockMappingDto
    {
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string BlockId { get; set; }
        public string BlockName { get; set; }
    }

    public class ProjectBlockMappingsDto
    {
        public List<ProjectBlockMappingDto> Mappings { get; set; }
    }

    public class GetProjectBlockDto
    {
        public List<string> ProjectIds { get; set; }
    }

    public class LinkProjectBlockDto
    {
        public string ProjectId { get; set; }
        public string BlockId { get; set; }
    }

    public class GetRequirementsRequest
    {
        /// <summary>
        /// An array rather than a list; if left null, it is omitted from the request body.
        /// </summary>
        public string[] RequirementIds { get; set; }
    }

    /// <summary>The status the service takes for a verification item.</summary>
    public enum VerificationStatus
    {
        /// <summary>
        /// Being first, Unspecified is the value of an unset Status. It is still sent as
        /// "Unspecified", because only null properties are omitted.
        /// </summary>
        Unspecified,
        Unverified,
        PartlyVerified,
        Verified,
    }

    public class SetVerificationStatusRequestDto
    {
        public VerificationStatus Status { get; set; }
        public string ItemRunId { get; set; }
    }

    public class TenantInfoDto
    {
        public string WorkspaceUrl { get; set; }
    }

    public class ConnectionInfoDto
    {
        public TenantInfoDto TenantInfo { get; set; }
    }
}
