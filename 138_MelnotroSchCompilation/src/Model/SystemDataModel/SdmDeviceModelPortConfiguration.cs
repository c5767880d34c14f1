/*
 * Port configuration type that adds no members to SdmIdentifiableObject.
 */
namespace Melnotro.Sch.Compilation.Model.SystemDataModel;

public class SdmDeviceModelPortConfiguration : SdmIdentifiableObject
{
}
