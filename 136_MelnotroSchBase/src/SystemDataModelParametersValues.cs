/*
 * Definition value string for a hardware component in the data model.
 */
namespace Melnotro.Sch.Base;

public static class SystemDataModelParametersValues
{
    public const string SdmDefinitionInAd_HardwareComponent = "HardwareComponent";
}
