/*
 * Newtonsoft.Json model for an Onshape document and for a paged list of documents. The document
 * adds ownership, sharing, trash, statistics and workspace details to the href, id and name it
 * inherits from OnshapeObject. Fields typed as object take whatever JSON value arrives without
 * further typing. Flags and counters that are missing keep their defaults of false and 0.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

	public class OnshapeDocument : OnshapeObject
	{
	    [JsonProperty("anonymousAccessAllowed")]
	    public bool AnonymousAccessAllowed { get; set; }

	    [JsonProperty("canMove")]
	    public bool CanMove { get; set; }

	    [JsonProperty("canUnshare")]
	    public bool CanUnshare { get; set; }

	    /// <summary>
	    /// Times are kept as the raw strings from the JSON and are not parsed into dates.
	    /// </summary>
	    [JsonProperty("createdAt")]
	    public string CreatedAt { get; set; }

	    [JsonProperty("createdBy")]
	    public OnshapeUser CreatedBy { get; set; }

	    [JsonProperty("createdWithEducationPlan")]
	    public bool CreatedWithEducationPlan { get; set; }

	    [JsonProperty("defaultElementId")]
	    public string DefaultElementId { get; set; }

	    /// <summary>
	    /// The default workspace carries only the href, id and name inherited from OnshapeObject.
	    /// </summary>
	    [JsonProperty("defaultWorkspace")]
	    public OnshapeWorkspace DefaultWorkspace { get; set; }

	    [JsonProperty("description")]
	    public string Description { get; set; }

	    [JsonProperty("documentLabels")]
	    public object DocumentLabels { get; set; }

	    [JsonProperty("hasReleaseRevisionableObjects")]
	    public bool HasReleaseRevisionableObjects { get; set; }

	    [JsonProperty("hasRelevantInsertables")]
	    public bool HasRelevantInsertables { get; set; }

	    [JsonProperty("isContainer")]
	    public bool IsContainer { get; set; }

	    [JsonProperty("isEnterpriseOwned")]
	    public bool IsEnterpriseOwned { get; set; }

	    [JsonProperty("isMutable")]
	    public bool IsMutable { get; set; }

	    [JsonProperty("isOrphaned")]
	    public bool IsOrphaned { get; set; }

	    [JsonProperty("jsonType")]
	    public string JsonType { get; set; }

	    [JsonProperty("likedByCurrentUser")]
	    public bool LikedByCurrentUser { get; set; }

	    /// <summary>
	    /// Likes and the other counters are read as long, so large counts do not overflow an int.
	    /// </summary>
	    [JsonProperty("likes")]
	    public long Likes { get; set; }

	    [JsonProperty("modifiedAt")]
	    public string ModifiedAt { get; set; }

	    [JsonProperty("modifiedBy")]
	    public OnshapeUser ModifiedBy { get; set; }

	    [JsonProperty("notRevisionManaged")]
	    public bool NotRevisionManaged { get; set; }

	    [JsonProperty("numberOfTimesCopied")]
	    public long NumberOfTimesCopied { get; set; }

	    [JsonProperty("numberOfTimesReferenced")]
	    public long NumberOfTimesReferenced { get; set; }

	    /// <summary>
	    /// Owner reuses the shared fields and adds the owner type and transfer flag.
	    /// </summary>
	    [JsonProperty("owner")]
	    public OnshapeOwner Owner { get; set; }

	    /// <summary>
	    /// ParentId, ProjectId, RecentVersion and TrashedAt are typed as object, so a null, a
	    /// string or a nested object in the JSON all deserialize without error.
	    /// </summary>
	    [JsonProperty("parentId")]
	    public object ParentId { get; set; }

	    [JsonProperty("permission")]
	    public string Permission { get; set; }

	    /// <summary>
	    /// The permission set is read as an array of strings; it is null when the JSON omits it.
	    /// </summary>
	    [JsonProperty("permissionSet")]
	    public string[] PermissionSet { get; set; }

	    [JsonProperty("projectId")]
	    public object ProjectId { get; set; }

	    [JsonProperty("public")]
	    public bool Public { get; set; }

	    [JsonProperty("recentVersion")]
	    public object RecentVersion { get; set; }

	    [JsonProperty("resourceType")]
	    public string ResourceType { get; set; }

	    [JsonProperty("supportTeamUserAndShared")]
	    public bool SupportTeamUserAndShared { get; set; }

	    [JsonProperty("tags")]
	    public object[] Tags { get; set; }

	    /// <summary>
	    /// The thumbnail holds a list of sized renderings, and each has its own href.
	    /// </summary>
	    [JsonProperty("thumbnail")]
	    public OnshapeThumbnail Thumbnail { get; set; }

	    [JsonProperty("totalWorkspacesScheduledForUpdate")]
	    public long TotalWorkspacesScheduledForUpdate { get; set; }

	    [JsonProperty("totalWorkspacesUpdating")]
	    public long TotalWorkspacesUpdating { get; set; }

	    [JsonProperty("trash")]
	    public bool Trash { get; set; }

	    [JsonProperty("trashedAt")]
	    public object TrashedAt { get; set; }

	    [JsonProperty("userAccountLimitsBreached")]
	    public bool UserAccountLimitsBreached { get; set; }
	}

	/// <summary>
	/// One page of a document listing. Items holds the documents, and Next and Previous hold the
	/// links to the neighbouring pages, which are null or absent at the ends.
	/// </summary>
	public class OnshapeDocuments
	{
	    [JsonProperty("href")]
	    public string Href { get; set; }

	    [JsonProperty("items")]
	    public List<OnshapeDocument> Items { get; set; }

	    [JsonProperty("next")]
	    public string Next { get; set; }

	    [JsonProperty("previous")]
	    public string Previous { get; set; }
	}

}
