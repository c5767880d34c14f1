/*
 * Keeps the loaded list of project variants and the id of the current one, checking each requested
 * id against that list. All three setters funnel into one private check, which logs an error and
 * falls back to NoVariations when the id is not among the loaded variants.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using NLog;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Compiler;

public class ProjectVariantsContainer
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public IReadOnlyList<ProjectVariant>? Variants { get; private set; }
    /// <summary>
    /// Starts as NoVariations, which the check accepts without any lookup.
    /// </summary>
    public ProjectVariantId CurrentProjectVariantId { get; private set; } = ProjectVariantId.NoVariations;

    public void SetProjectVariants(IReadOnlyList<ProjectVariant> variants)
    {
        Variants = variants;
        // Re-checks the existing current id against the new list, so it drops to NoVariations if
        // the new list lacks it.
        SetCurrentProjectVariantId(CurrentProjectVariantId);
    }

    public void SetProjectVariants(IReadOnlyList<ProjectVariant> variants, ProjectVariantId currentProjectVariantId)
    {
        Variants = variants;
        SetCurrentProjectVariantId(currentProjectVariantId);
    }

    public void SetCurrentProjectVariant(IProjectVariant? newCurrentProjectVariant)
    {
        // A null variant selects NoVariations.
        var newCurrentProjectVariantId = ProjectVariantId.NoVariations;
        if (newCurrentProjectVariant != null)
        {
            var uniqueId = newCurrentProjectVariant.DM_UniqueId();
            // Blank or whitespace values become empty strings before the id is built.
            if (string.IsNullOrWhiteSpace(uniqueId)) uniqueId = string.Empty;
            var description = newCurrentProjectVariant.DM_Description();
            if (string.IsNullOrWhiteSpace(description)) description = string.Empty;

            newCurrentProjectVariantId = new ProjectVariantId(uniqueId, description);
        }

        SetCurrentProjectVariantId(newCurrentProjectVariantId);
    }

    private void SetCurrentProjectVariantId(ProjectVariantId newCurrentProjectVariantId)
    {
        if (newCurrentProjectVariantId != ProjectVariantId.NoVariations)
        {
            // Matches on Id equality; while Variants is null this yields null, so any id other
            // than NoVariations is rejected.
            var studiedVariant = Variants?.FirstOrDefault(v => v.Id == newCurrentProjectVariantId);
            if (studiedVariant == null)
            {
                Logger.Error(
                    $"Cannot find any \"{newCurrentProjectVariantId}\" variant in the loaded ones. Setting to the \"{ProjectVariantId.NoVariations}\" variant.");
                newCurrentProjectVariantId = ProjectVariantId.NoVariations;
            }
        }

        CurrentProjectVariantId = newCurrentProjectVariantId;
    }
}
