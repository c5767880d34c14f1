/*
 * Represents a project that uses the item, with its preview and release time fetched from the
 * projects service rather than the vault. During base construction it compares the relations'
 * variant links with the revision's variant parameters. When only some variants use the item, it
 * adds one child entry per used variant to ChildData. ChildDataSummary then reports that count
 * against the total number of variants.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedProjectData(VaultClient vaultClient, ProjectsClient projectsClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation>? relations, int timesUsed) : WhereUsedData(vaultClient, effectiveRevision, relations, timesUsed, WhereUsedContentType.Project)
{
    private readonly ProjectsClient projectsClient = projectsClient;

    private static readonly char[] variantHridSeparator = ['|'];

    private const string variantRelationLinkHrid = "VariantId";

    private const string variantRevisionParameterHrid = "WhereUsedVariant";

    private const string childDataSummaryFormat = "(Used in {0} of {1} variants)";

    public override string Name
    {
        get
        {
            var name = EffectiveRevision.Comment;
            // Falls back to the item HRID when the comment is empty or equals one fixed marker
            // value.
            if (string.IsNullOrEmpty(name) || name == "NameC623975962814A5FAAD7FA1CD85DA0DB")
            {
                return base.Name;
            }

            return name;
        }
    }

    public override string ChildDataSummary
    {
        get
        {
            if (!(ChildData?.Count > 0))
            {
                return string.Empty;
            }

            // With 2 children out of 5 variant parameters this gives "(Used in 2 of 5 variants)".
            return string.Format(childDataSummaryFormat, ChildData.Count, totalVariants);
        }
    }

    private string ProjectGuid => EffectiveRevision.ItemGUID;

    protected override WhereUsedPreview DoGetWhereUsedPreview()
    {
        try
        {
            var virtualFile = projectsClient.GetWIPPreviewFile(ProjectGuid, "");

            // Url carries the project GUID, not a link, and the preview bytes travel in Data. Any
            // exception becomes a failed preview.
            return new WhereUsedPreview { Success = true, Url = ProjectGuid, Data = virtualFile.Data };
        }
        catch (Exception ex)
        {
            return new WhereUsedPreview { Success = false, ErrorMessage = ex.Message };
        }
    }

    protected override DateTime DoGetReleaseTime()
    {
        try
        {
            var project = projectsClient.GetProjectByGuid(ProjectGuid);

            return project.LastModifiedAt;
        }
        catch (Exception)
        {
            // Any failure to load the project reports DateTime.MinValue instead of throwing.
            return DateTime.MinValue;
        }
    }

    protected override void AddChildNodes()
    {
        AddWhereUsedVariants();
    }

    /// <summary>
    /// Set while the base constructor runs AddChildNodes; read by ChildDataSummary.
    /// </summary>
    private int totalVariants;

    private void AddWhereUsedVariants()
    {
        // Collects the distinct VariantId link values across all relations; a null value counts as
        // the empty string, and lookups in the set are case-sensitive.
        var variantRelationNames = Relations
            .SelectMany(relation => relation.RevisionLinkParameters ?? Enumerable.Empty<WhereUsedRelationRevisionLinkParameter>())
            .Where(link => link.HRID.SameText(variantRelationLinkHrid))
            .Select(link => link.ParameterValue ?? string.Empty)
            .ToHashSet();

        var variantRevParameters = EffectiveRevision.RevisionParameters.Where(param => param.HRID.StartsWith(variantRevisionParameterHrid, StringComparison.InvariantCultureIgnoreCase)).ToList();

        totalVariants = variantRevParameters.Count;

        // No child entries are added when no relation names a variant, or when the number of named
        // variants equals the number of variant parameters.
        if (variantRelationNames.Count == 0 || variantRelationNames.Count == totalVariants)
        {
            return;
        }

        foreach (var param in variantRevParameters)
        {
            // An HRID that is just the prefix matches only if there is an empty link value, and
            // "WhereUsedVariant|A" matches only link value "A". Splits of any other length are not
            // filtered.
            var hridSplit = param.HRID.Split(variantHridSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (hridSplit.Length == 1)
            {
                if(!variantRelationNames.Contains(string.Empty))
                {
                    continue;
                }
            }
            else if(hridSplit.Length == 2)
            {
                if(!variantRelationNames.Contains(hridSplit[1]))
                {
                    continue;
                }
            }

            var variantName = param.ParameterValue;
            // Each child shares this project's revision and uses the parameter value as its
            // display name.
            var variantData = new WhereUsedProjectVariantData(this.vaultClient, EffectiveRevision, variantName, WhereUsedContentType.ProjectVariant);
            ChildData.Add(variantData);
        }
    }
}
