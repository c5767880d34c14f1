using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Module.Services;

/// <summary>
/// The features a document kind supports; each kind's provider overrides its own answers. A
/// document is read-only where the host does not grant the Constraint Manager's technology set.
/// </summary>
public abstract class BaseFeatureSupportInfoProvider : IFeatureSupportInfoProvider
{
    private bool isCMTechnologySetSupported;

    public void SetIsCMTechnologySetSupported(bool isCMTechnologySetSupported)
    {
        this.isCMTechnologySetSupported = isCMTechnologySetSupported;
    }

    public virtual bool IsReadOnlyMode() => !isCMTechnologySetSupported;

    public virtual bool SupportsCustomRoutingTopology() => false;

    public virtual bool SupportsTopologyGraph() => false;

    public abstract bool SupportsImportFromDirectives();

    public abstract bool SupportsChangingLayerStackSource();

    public abstract bool SupportsConstraintGroups();

    public virtual bool EnableTestsAutomation() => false;

    public abstract bool SupportsAdvancedRules();

    public virtual bool SupportsZAxisClearance() => false;
}
