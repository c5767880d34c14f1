/*
 * Links comment threads to BOM rows without storing a row reference. When a thread is created,
 * MakeThreadRelated writes the row's catalog item UniqueId, JSON arrays of its UniqueId and
 * Designator values gathered through nested groups, and a snapshot of selected parameters into the
 * thread's extra properties. TryGetMatchingBomRow later reads those properties back and scores
 * every row against them. This lets a thread follow its row across BOM changes as long as one row
 * scores highest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;
using Newtonsoft.Json;
using Rt_Comments.Interfaces;

namespace Melnotro.ActiveBOM.Server.Comments;

public static class BomCommentBinding
{
    /// <summary>
    /// The three weights are equal, so each criterion adds between 0 and 1, and a row's total score
    /// lies between 0 and 3.
    /// </summary>
    private const double BomItemUniqueIdMatchWeight = 1.0;
    private const double SchPartUniqueIdMatchWeight = 1.0;
    private const double DesignatorMatchWeight = 1.0;

    private const string BomParameterPrefix = "BomParameter_";
        
    public static bool CanBeCommented(IBomComponent component)
    {
        // A row needs a catalog item plus at least one non-empty identifier that matching can use
        // later. Only the row's own parameters are checked here, not those of grouped children.
        if (component?.CatalogItem == null) return false;
            
        return !string.IsNullOrEmpty(component.CatalogItem?.UniqueId) 
               || !string.IsNullOrEmpty(component.Parameters.Get<string>("UniqueId")) 
               || !string.IsNullOrEmpty(component.Parameters.Get<string>("Designator"));
    }

    public static void MakeThreadRelated(ICommentThread thread, IBomComponent component)
    {
        thread.AddOrSetExtraProperty("BomCatalogItemUniqueId", component.CatalogItem.UniqueId);

        // Values are stored as compact JSON arrays so that SplitValues can rebuild them as sets.
        // For example, a group of R1 and R2 gives ["R1","R2"].
        IEnumerable<string> schPartUniqueKey = component.GetParametersFlatten("UniqueId");
        thread.AddOrSetExtraProperty("BomSchPartUniqueId", schPartUniqueKey.CompactValues());

        IEnumerable<string> designators = component.GetParametersFlatten("Designator");
        thread.AddOrSetExtraProperty("BomDesignator", designators.CompactValues());

        foreach (string snapshotProperty in BomRowSnapshotExtraProperties)
        {
            // Parameters the row lacks are not written, so GetBomParameter returns an empty string
            // for them.
            if (component.Parameters.TryGet(snapshotProperty, out string value))
                thread.AddOrSetExtraProperty($"{BomParameterPrefix}{snapshotProperty}", value);
        }
    }

    /// <summary>
    /// Retrieves a snapshot of the related BOM row parameter's value as it was when the thread was created. 
    /// </summary>
    /// <param name="bomParameter">One of the BOM parameter names.</param>
    public static string GetBomParameter(this ICommentThread thread, string bomParameter)
    {
        var value = thread.GetExtraProperty($"{BomParameterPrefix}{bomParameter}");
        return value ?? string.Empty;
    }

    public static bool TryGetMatchingBomRow(IEnumerable<IBomComponent> bomRows, ICommentThread thread,
        out IBomComponent bestRow)
    {
        bestRow = null;

        string bomCatalogItemUniqueIdFromThread = thread.GetExtraProperty("BomCatalogItemUniqueId");
        // This set holds the stored UniqueId parameter values and compares them case-sensitively,
        // while the designator set below ignores case.
        HashSet<string> processedDesignatorsFromThread =
            new HashSet<string>(SplitValues(thread.GetExtraProperty("BomSchPartUniqueId")));
        HashSet<string> designatorsFromThread =
            new HashSet<string>(SplitValues(thread.GetExtraProperty("BomDesignator")), StringComparer.OrdinalIgnoreCase);

        // NaN marks that no row has been scored yet, so the first row becomes the initial best
        // even with a score of 0.
        double bestMatchFactor = double.NaN;
        IBomComponent bestMatchingRow = null;

        List<double> allMatchFactors = new List<double>();
            
        foreach (IBomComponent bomRow in bomRows)
        {
            string bomItemUniqueId = bomRow.CatalogItem?.UniqueId;

            IEnumerable<string> processedDesignatorsForRow = bomRow.GetParametersFlatten("UniqueId");
            IEnumerable<string> designatorsForRow = bomRow.GetParametersFlatten("Designator");

            double bomItemMatchFactor = GetMatchRatio(bomCatalogItemUniqueIdFromThread, bomItemUniqueId);
            double processedDesignatorMatchRatio = GetMatchRatio(processedDesignatorsFromThread, processedDesignatorsForRow);
            double designatorMatchRatio = GetMatchRatio(designatorsFromThread, designatorsForRow);

            // Example: the same catalog UniqueId scores 1, one of two stored UniqueIds present
            // scores 0.5, and all stored designators present scores 1, for a total of 2.5.
            double rowMatchFactor = bomItemMatchFactor*BomItemUniqueIdMatchWeight
                                    + processedDesignatorMatchRatio*SchPartUniqueIdMatchWeight
                                    + designatorMatchRatio*DesignatorMatchWeight;

            allMatchFactors.Add(rowMatchFactor);
                
            if (double.IsNaN(bestMatchFactor) || rowMatchFactor > bestMatchFactor)
            {
                bestMatchingRow = bomRow;
                bestMatchFactor = rowMatchFactor;
            }
        }

        // An empty row set, or a best score of 0, means no row shares any identifier with the
        // thread.
        if (double.IsNaN(bestMatchFactor) || bestMatchFactor == 0)
            return false;

        // When two or more rows share the top score, the thread is ambiguous and stays unmatched
        // rather than taking the first of them.
        if (allMatchFactors.Count(rowFactor => rowFactor == bestMatchFactor) > 1)
            return false;

        bestRow = bestMatchingRow;
        return true;
    }

    private static IEnumerable<string> GetParametersFlatten(this IBomComponent component, string parameter)
    {
        // Groups are walked recursively, so a group row yields the values of all its leaf
        // components. Blank leaf values are skipped.
        if (component.IsGroup())
        {
            foreach (var subComponent in component.AsGroup().Components)
            {
                foreach (var value in GetParametersFlatten(subComponent, parameter))
                {
                    yield return value;
                }
            }
        }
        else
        {
            string value = component.Parameters.Get(parameter, "");
            if (string.IsNullOrWhiteSpace(value)) yield break;
            yield return value;
        }
    }
        
    private static IEnumerable<string> BomRowSnapshotExtraProperties { get; } = new[]
    {
        "Comment",
        "Quantity",
        "Note",
        "Designator",
        "LibRef",
        "DesignItemId",
        "SourceLibraryName",
        "ModuleAssembly",
        "Description",
        "Title",
        "Footprint",
        "SimModel",
        "Value",
        "Fitted",
        "Alternative Group Name",
        "ComponentType",
        "VaultGUID",
        "ItemGUID",
        "RevisionGUID",
        "Item ID",
        "Revision",
        "Revision ID",
        "Revision State",
        "Revision Status",
    };

    private static IEnumerable<string> SplitValues(string str)
    {
        // A missing property gives an empty set, and text that is not valid JSON is treated the
        // same way.
        if (string.IsNullOrEmpty(str))
            return Enumerable.Empty<string>();

        try
        {
            return JsonConvert.DeserializeObject<IEnumerable<string>>(str);
        }
        catch (JsonReaderException)
        {
            return Enumerable.Empty<string>();
        }
    }

    private static string CompactValues(this IEnumerable<string> values)
    {
        return JsonConvert.SerializeObject(values, Formatting.None);
    }

    /// <summary>
    /// Counts as a match only when both strings are ordinally equal and non-empty, so two missing
    /// UniqueIds never match.
    /// </summary>
    private static double GetMatchRatio(string value1, string value2) => string.Equals(value1, value2) && !string.IsNullOrEmpty(value1) ? 1 : 0;

    private static double GetMatchRatio(ISet<string> values1, IEnumerable<string> values2)
    {
        if (values1.Count == 0) return 0.0;
        int matchCount = 0;
        foreach (var value2 in values2)
        {
            if (values1.Contains(value2))
                matchCount++;
        }
             
        // The score is the share of stored values found in the row, capped at 1 because a repeated
        // row value is counted each time. For example, stored {R1,R2} against row values R1,R1,R1
        // gives 3/2, capped to 1. An empty stored set scores 0.
        return Math.Min(1, matchCount/(double)values1.Count);
    }
}
