/*
 * Reports usage telemetry for the constraint manager through an injected analytics service: which
 * editor opened it, how a refresh was started, and, on close, a snapshot of rule, constraint-set,
 * scope and class counts read from the constraint document. Each method does nothing when the
 * service is null. OnInitialize and OnClosing call Start before tracking and call Flush in a
 * finally block, so a throwing tracking call still reaches Flush. OnRefresh only tracks and calls
 * neither Start nor Flush. The document is read only in OnClosing.
 */
namespace ConstraintsManager.Module.Helpers;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Services;

public class AnalyticsHelper : IAnalyticsHelper
{
    private readonly IConstraintDocument document;
    private readonly IAnalyticsService analyticsService;

    public AnalyticsHelper(IConstraintDocument document, IAnalyticsService analyticsService)
    {
        this.document = document;
        this.analyticsService = analyticsService;
    }

    /// <summary>
    /// Records where the manager was opened from. InitializeType.FromSch maps to "SCH", and every
    /// other value maps to "PCB". A null service returns before Start, so Flush is not reached
    /// either.
    /// </summary>
    public void OnInitialize(InitializeType type)
    {
        if (analyticsService == null)
        {
            return;
        }

        this.analyticsService.Start();
        try
        {
            analyticsService.TrackFeature("OpenConstraintManager.Source", type == InitializeType.FromSch ? "SCH" : "PCB");
        }
        finally
        {
            analyticsService.Flush();
        }
    }

    public void OnRefresh(bool showImportDirectiveDialog)
    {
        // The null-conditional call skips tracking when there is no service. The flag only picks
        // the label: true gives "WithImportFromDirectives" and false gives "Regular".
        analyticsService?.TrackFeature("Refresh", showImportDirectiveDialog ? "WithImportFromDirectives" : "Regular");
    }

    public void OnClosing()
    {
        if (analyticsService == null)
        {
            return;
        }

        // Start sits inside the try, so Flush in the finally runs even if Start itself throws.
        try
        {
            this.analyticsService.Start();
            analyticsService.TrackFeatureValue("Clearance", "RulesCount", RulesCountHelper.CountRules(document.ClearanceConstraints));
            analyticsService.TrackFeatureValue("Physical", "RulesCount", RulesCountHelper.CountRules(document.PhysicalConstraints));
            analyticsService.TrackFeatureValue("ElectricalNet", "RulesCount", RulesCountHelper.CountRules(document.ElectricalNetsConstraints));
            analyticsService.TrackFeatureValue("ElectricalDiffPair", "RulesCount", RulesCountHelper.CountRules(document.ElectricalDiffPairsConstraints));
            analyticsService.TrackFeatureValue("ElectricalPinPair", "RulesCount", RulesCountHelper.CountRules(document.ElectricalPinPairsConstraints));
            analyticsService.TrackFeatureValue("AllRules", "RulesCount", RulesCountHelper.CountAdvancedRules(document.RulesByTypesMap));
            analyticsService.TrackFeatureValue("Clearance", "CreatedConstraintSetsCount", document.ClearanceConstraintSets.Count);
            // Clearance counts assignments differently from the other domains. Every clearance
            // constraint contributes the size of its AssignedConstraintsSets, so two scopes with
            // two sets each report 4. The physical and electrical lines instead count constraints
            // whose single AssignedConstraint is non-null, which adds at most one per constraint.
            analyticsService.TrackFeatureValue("Clearance", "AssignedConstraintSetsCount", document.ClearanceConstraints.Sum(x => x.Value.AssignedConstraintsSets.Count));
            analyticsService.TrackFeatureValue("Physical", "CreatedConstraintSetsCount", document.PhysicalConstraintSets.Count);
            analyticsService.TrackFeatureValue("Physical", "AssignedConstraintSetsCount", document.PhysicalConstraints.Count(x => x.Value.AssignedConstraint != null));
            analyticsService.TrackFeatureValue("ElectricalNet", "CreatedConstraintSetsCount", document.ElectricalNetsConstraintSets.Count);
            analyticsService.TrackFeatureValue("ElectricalNet", "AssignedConstraintSetsCount", document.ElectricalNetsConstraints.Count(x => x.Value.AssignedConstraint != null));
            analyticsService.TrackFeatureValue("ElectricalDiffPair", "CreatedConstraintSetsCount", document.ElectricalDiffPairsConstraintSets.Count);
            analyticsService.TrackFeatureValue("ElectricalDiffPair", "AssignedConstraintSetsCount", document.ElectricalDiffPairsConstraints.Count(x => x.Value.AssignedConstraint != null));
            // Matrix size and class counts come from RulesCountHelper. The diff pair, xNet and pin
            // pair counts are the sizes of the document's scope maps.
            analyticsService.TrackFeatureValue("ClearanceMatrix", "Size", RulesCountHelper.ClearanceMatrixRank(document.ClearanceConstraints));
            analyticsService.TrackFeatureValue("NetClasses", "Count", RulesCountHelper.CountClasses(document, ScopeType.Net));
            analyticsService.TrackFeatureValue("DiffPairs", "Count", document.DiffPairToScopes.Count);
            analyticsService.TrackFeatureValue("DiffPairClasses", "Count", RulesCountHelper.CountClasses(document, ScopeType.DifferentialPair));
            analyticsService.TrackFeatureValue("xNets", "Count", document.XNetToScopes.Count);
            analyticsService.TrackFeatureValue("xNetsClasses", "Count", RulesCountHelper.CountClasses(document, ScopeType.XNet));
            analyticsService.TrackFeatureValue("ElectricalPinPair", "Count", document.PinPairToScopes.Count);
            analyticsService.TrackFeatureValue("ElectricalPinPairClasses", "Count", RulesCountHelper.CountClasses(document, ScopeType.PinPair));
        }
        finally
        {
            // Flushes what was tracked, even when reading the document partway through threw.
            analyticsService.Flush();
        }
    }
}
