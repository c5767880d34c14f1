/*
 * Models one item revision that uses another, as shown in a where-used list, and is the base for
 * the project, template, variant, release-source and reuse-block kinds. The constructor stores the
 * revision and its relations, then calls the virtual AddChildNodes hook so subclasses can fill
 * ChildData from those relations. Name, release date and preview go through overridable members.
 * The base preview builds image keys from the revision's preview-image parameter and asks the
 * vault for download URLs. GetUsedRevisionsInfo resolves the related child revisions together with
 * their lifecycle state.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Interfaces;
using System.Linq.Expressions;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedData : IWhereUsedData
{
    protected readonly VaultClient vaultClient;

    public WhereUsedData(VaultClient vaultClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation>? relations, int timesUsed, WhereUsedContentType contentType)
    {
        this.vaultClient = vaultClient;
        EffectiveRevision = effectiveRevision;
        TimesUsed = timesUsed;
        ContentType = contentType;
        // Soft deletion is taken once from the revision's active flag; the setter lets callers
        // change it later.
        IsItemSoftDeleted = !effectiveRevision.IsActive;
        if (relations != null)
        {
            Relations.AddRange(relations);
        }

        // Runs after Relations is filled because overrides, such as the project variant builder,
        // read it.
        AddChildNodes();
    }
    
    public virtual string Name
    {
        get
        {
            return EffectiveRevision.ItemHRID;
        }
    }

    public virtual DateTime ReleaseDate
    {
        get
        {
            return DoGetReleaseTime();
        }
    }

    protected VaultItemRevision EffectiveRevision { get; private set; }

    protected List<WhereUsedRelation> Relations { get; } = [];

    public List<IWhereUsedData> ChildData { get; } = [];

    /// <summary>
    /// Stays null here; only overrides supply a summary.
    /// </summary>
    public virtual string ChildDataSummary { get; }

    public bool IsItemSoftDeleted { get; set; }

    public int TimesUsed { get; }

    public WhereUsedContentType ContentType { get; }

    public async Task<IWhereUsedPreview> GetWhereUsedPreviewAsync()
    {
        // Runs the synchronous DoGetWhereUsedPreview on a task started by the task factory and
        // awaits it, so overrides never need to be asynchronous.
        return await Task<WhereUsedPreview>.Factory.StartNew(DoGetWhereUsedPreview);
    }

    public virtual bool CanNavigateToRevision
    {
        get
        {
            return true;
        }
    }

    public string VaultGuid
    {
        get
        {
            return vaultClient.Guid;
        }
    }

    public string RevisionHrid
    {
        get
        {
            return EffectiveRevision.HRID;
        }
    }

    public List<IItemRevisionInfo> GetUsedRevisionsInfo()
    {
        var revisionsInfo = new List<IItemRevisionInfo>();

        var revisionGuids = Relations.Select(relation => relation.ChildRevisionGuid).ToList();
        if (revisionGuids.Count > 0)
        {
            // One vault call fetches all related child revisions; the results are then ordered
            // newest first by creation time.
            var childRevisions = vaultClient.GetItemRevisions(revisionGuids);

            var sortedRevisions = childRevisions.OrderByDescending(rev => rev.CreatedAt);

            foreach (var revision in sortedRevisions)
            {
                var lifeCycleInfo = GetLifeCycleInfo(revision.LifeCycleStateGUID);
                var revInfo = new RevisionInfo(revision.GUID, revision.HRID, lifeCycleInfo) { IsApplicable = revision.IsApplicable };
                revisionsInfo.Add(revInfo);
            }
        }

        return revisionsInfo;
    }

    /// <summary>
    /// Falls back to the name "unknown" and color 0 when no state matches the GUID or the list is
    /// null. TextColor is read as hex, so "FF0000" gives 16711680; a value that fails to parse
    /// keeps 0.
    /// </summary>
    protected ILifeCycleInfo GetLifeCycleInfo(string lifeCycleStateGuid)
    {
        var lifeCycleStateName = "unknown";
        uint lifeCycleStateColor = 0;

        var lifeCycleStates = GetLifecycleStates(vaultClient);
        var lifeCycleState = lifeCycleStates?.FirstOrDefault(m => m.GUID == lifeCycleStateGuid);
        if (lifeCycleState is not null)
        {
            lifeCycleStateName = lifeCycleState.HRID;

            if (uint.TryParse(lifeCycleState?.TextColor, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out var color))
                lifeCycleStateColor = color;
        }

        return new LifeCycleInfo(lifeCycleStateName, lifeCycleStateColor);
    }

    protected _ALU_LifeCycleStateList? GetLifecycleStates(VaultClient vaultClient)
    {
        return vaultClient.ExecuteWithMemCache(m => m.GetLifeCycleStates(new List<string>(), null));
    }

    protected virtual WhereUsedPreview DoGetWhereUsedPreview()
    {
        // Each prefix yields two keys, so the prefixes "1" and "2D" give four keys.
        var imagesKeys = GetPrefixes(EffectiveRevision).SelectMany(p => GetImageKey(EffectiveRevision.GUID, p)).ToList();
        var downloadUrl = GetImagesDownloadsUrl(imagesKeys);

        return downloadUrl;
    }

    protected virtual void AddChildNodes()
    {

    }

    protected virtual DateTime DoGetReleaseTime()
    {
        return EffectiveRevision.ReleaseDate;
    }

    /// <summary>
    /// For GUID G and prefix "2D" this yields ItemRevisions/G/2D-S.png and
    /// ItemRevisions/G/2D-F.png; an empty prefix drops the dash, giving ItemRevisions/G/S.png.
    /// </summary>
    private IEnumerable<string> GetImageKey(string guid, string prefix)
    {
        var prefixSep = string.IsNullOrEmpty(prefix) ? string.Empty : "-";
        var startPath = $"ItemRevisions/{guid}/{prefix}{prefixSep}";
        yield return startPath + "S.png";
        yield return startPath + "F.png";
    }

    private WhereUsedPreview GetImagesDownloadsUrl(List<string> imageKeys)
    {
        try
        {
            var imgDownloadUrl = vaultClient.GetImageDownloadUrls(imageKeys).ToList();
            // Only the first returned URL is used. An empty result throws on the index and is
            // reported as a failed preview, like any other exception.
            return new WhereUsedPreview { Success = true, Url = imgDownloadUrl[0] };
        }
        catch (Exception ex)
        {
            return new WhereUsedPreview { Success = false, ErrorMessage = ex.Message };
        }
    }

    /// <summary>
    /// A null revision yields no prefixes, so no image keys are requested.
    /// </summary>
    private IEnumerable<string> GetPrefixes(VaultItemRevision revision)
    {
        if(revision == null)
        {
            yield break;
        }

        var availablePreviewsParameter = revision.RevisionParameters.FirstOrDefault(item => item.HRID == "Available Preview Images");
        if (availablePreviewsParameter == null)
        {
            // Without the preview parameter, the prefix depends on the content type: two specific
            // types map to "1" and "2D", and all others map to the empty prefix.
            if(revision.ContentTypeGUID == "CB22DA24-E317-11DF-B822-12313F0024A2")
            {
                yield return "1";
            }
            else if (revision.ContentTypeGUID == "CB09A478-E317-11DF-B822-12313F0024A2")
            {
                yield return "2D";
            }
            else
            {
                yield return string.Empty;
            }
            yield break;
        }

        // An empty parameter value means one unprefixed pair of images.
        if (string.IsNullOrEmpty(availablePreviewsParameter.ParameterValue))
        {
            yield return string.Empty;
            yield break;
        }
        // Values are separated by '|', so "1|2D" yields "1" then "2D"; empty segments are kept.
        foreach (var param in availablePreviewsParameter.ParameterValue.Split('|'))
        {
            yield return param;
        }
    }
}
