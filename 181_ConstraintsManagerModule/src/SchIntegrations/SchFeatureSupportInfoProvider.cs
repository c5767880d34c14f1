using ConstraintsManager.Module.Services;

namespace ConstraintsManager.Module.SchIntegrations;

/// <summary>
/// The schematic side of the features the PCB provider describes: directives are imported from
/// the schematic, the layer stack may come from a board document, constraints on net groups and
/// advanced rules (which the schematic importer and exporter read and write) are supported.
/// </summary>
public class SchFeatureSupportInfoProvider : BaseFeatureSupportInfoProvider
{
    public override bool SupportsImportFromDirectives()
    {
        return true;
    }

    public override bool SupportsChangingLayerStackSource()
    {
        return true;
    }

    public override bool SupportsConstraintGroups()
    {
        return true;
    }

    public override bool SupportsAdvancedRules()
    {
        return true;
    }
}
