/*
 * Parameter name keys for type, bus type, quantity and the SDM_Ref_Designator reference.
 */
namespace Melnotro.Sch.Base;

public static class EsdParametersNames
{
    public const string Type = "Type";
    public const string BusType = "BusType";
    public const string Quantity = "Quantity";
    public const string SdmRefDesignator = "SDM_Ref_Designator";
}
