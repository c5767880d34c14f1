/*
 * Returns designator pattern strings, one keyed by logical object kind and one by connection type.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Interfaces.Preferences
{
    public interface IPrimitivesDefaultsSettingsService
    {
        string GetDesignatorPattern(LogicalObjectKind logicalObjectKind);
        string GetConnectionDesignatorPattern(RT_SystemDesign.ECO.TSdConnectionType connectionType);
    }
}
