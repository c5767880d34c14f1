using ConstraintsManager.Module.Services;

namespace ConstraintsManager.Module.PcbIntegrations;

public class PcbFeatureSupportInfoProvider : BaseFeatureSupportInfoProvider
{

    #region Supported Features Methods

    /// <summary>
    ///   Supports importing the constraints from design directives or not.
    ///   The IPC2581 design directives can be imported into CM.
    /// </summary>
    /// <returns> True than the feature is supported. </returns>
    public override bool SupportsImportFromDirectives()
    {
        return false;
    }

    /// <summary>
    ///   Supports changing the layer stack source or not.
    ///   The layer stack source has been shared cross design and split into two options: <br />
    ///   'Design' <br />
    ///   'Folder with Configurations'
    /// </summary>
    /// <returns> True than the feature is supported. </returns>
    public override bool SupportsChangingLayerStackSource()
    {
        return false;
    }

    /// <summary>
    ///   Supports constraints on groups or not.
    ///   Constraints on groups have been shared cross design.
    ///   The advanced Routing Width/ Differential Pair rule scope 'Inside Group' is not supported in PCB.
    /// </summary>
    /// <returns> True than the feature is supported. </returns>
    public override bool SupportsConstraintGroups()
    {
        return false;
    }

    /// <summary>
    ///   Supports advanced rules or not.
    /// </summary>
    /// <returns> True than the feature is supported. </returns>
    public override bool SupportsAdvancedRules()
    {
        return true;
    }

    #endregion
}
