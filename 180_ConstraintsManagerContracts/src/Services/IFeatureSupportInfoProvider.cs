/*
 * Feature flag contract with one setter for technology set support and queries for routing
 * topology, topology graph, read-only mode, directive import, layer stack source, constraint
 * groups, test automation, advanced rules and z-axis clearance. Every query carries
 * IgnoreTrackModification, and the setter does not.
 */
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Services
{
    public interface IFeatureSupportInfoProvider
    {
        void SetIsCMTechnologySetSupported(bool isCMTechnologySetSupported);

        [IgnoreTrackModification]
        bool SupportsCustomRoutingTopology();

        [IgnoreTrackModification]
        bool SupportsTopologyGraph();

        [IgnoreTrackModification]
        bool IsReadOnlyMode();

        [IgnoreTrackModification]
        bool SupportsImportFromDirectives();

        [IgnoreTrackModification]
        bool SupportsChangingLayerStackSource();

        [IgnoreTrackModification]
        bool SupportsConstraintGroups();

        [IgnoreTrackModification]
        bool EnableTestsAutomation();

        [IgnoreTrackModification]
        bool SupportsAdvancedRules();

        [IgnoreTrackModification]
        bool SupportsZAxisClearance();
    }
}
