/*
 * Parameter keys for the referenced object id and the data model definition.
 */
namespace Melnotro.Sch.Base;

public static class SystemDataModelParametersNames
{
    public const string RefObjectId = "RefObjectID";
    public const string SdmDefinitionInAd = "SystemDataModel";
}
