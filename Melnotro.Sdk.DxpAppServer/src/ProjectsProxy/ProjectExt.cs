using System;

namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy
{
    /// <summary>
    /// A project as the projects service gives it with the user's rights on it and the names of
    /// its creator and last modifier.
    /// </summary>
    public class ProjectExt
    {
        public string GUID { get; set; }
        public string HRID { get; set; }
        public string NAME { get; set; }
        public string DESCRIPTION { get; set; }
        public DateTime CREATEDAT { get; set; }
        public DateTime LASTMODIFIEDAT { get; set; }
        public string CREATEDBYGUID { get; set; }
        public string LASTMODIFIEDBYGUID { get; set; }
        public string CreatorFirstName { get; set; }
        public string CreatorLastName { get; set; }
        public string CreatorUserName { get; set; }
        public string ModifiedByFirstName { get; set; }
        public string ModifiedByLastName { get; set; }
        public string ModifiedByUserName { get; set; }
        public string REPOSITORYGUID { get; set; }
        public string REPOSITORYPATH { get; set; }
        public string PROJECTTYPE { get; set; }
        public int ACCESSTYPE { get; set; }
        public string SOURCEPROJECTGUID { get; set; }
        public int? SHARINGCONTROL { get; set; }
        public bool CanShare { get; set; }
        public bool CanDownload { get; set; }
        public bool CanEdit { get; set; }
        public bool CanUpdateSharingControl { get; set; }
        public PJS_PROJECTPARAMETER[] Parameters { get; set; } = new PJS_PROJECTPARAMETER[0];
    }

    /// <summary>A page of found projects and how many the search finds in all.</summary>
    public class ProjectsSearchResult
    {
        public ProjectExt[] Projects { get; set; }
        public int TotalCount { get; set; }
    }

    /// <summary>What a server-side project search asks: the filter text, the page and the order.</summary>
    public class ProjectsSearchParams
    {
        public string Filter { get; set; }
        public int StartIndex { get; set; }
        public int CountPerPage { get; set; }
        public bool OrderByAsc { get; set; }
        public string OrderByField { get; set; }
        public bool IncludeAccessRights { get; set; }
    }

    public class FindProjectsInNonSharedFoldersResponse
    {
        public FindProjectsInNonSharedFoldersResponseBody Body { get; set; }
    }

    public class FindProjectsInNonSharedFoldersResponseBody
    {
        public ProjectExt[] FindProjectsInNonSharedFoldersResult { get; set; }
    }

    /// <summary>
    /// One value of a new project that the service checks (by its name, ProjectsConstants): the
    /// value sent, and in the answer the fault's code and a value suggested instead.
    /// </summary>
    public class ProjectValidationParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string ErrorCode { get; set; }
        public string SuggestedValue { get; set; }
    }

    public class AddProjectValidationResult
    {
        public bool IsValid { get; set; }
        public ProjectValidationParameter[] OutParameters { get; set; }
    }

    public class AddProjectValidationResponse
    {
        public AddProjectValidationResponseBody Body { get; set; }
    }

    public class AddProjectValidationResponseBody
    {
        public bool AddProjectValidationResult { get; set; }
        public ProjectValidationParameter[] outParameters { get; set; }
    }

    /// <summary>The ACL a new project gets.</summary>
    public class DefaultProjectAcl
    {
        public DefaultAcl[] DefaultAcls { get; set; } = new DefaultAcl[0];
    }

    /// <summary>A user a project's work in progress is shared with (or everyone, by the trustee type), and the rights.</summary>
    public class UserShare
    {
        public string UserName { get; set; }
        public string UserGuid { get; set; }
        public int AccessRights { get; set; }
        public int TrusteeType { get; set; }
    }

    /// <summary>A share taken back: by the trustee type (everyone) or GUID.</summary>
    public class RevokedShare
    {
        public string TrusteeGuid { get; set; }
        public int TrusteeType { get; set; }
    }
}
