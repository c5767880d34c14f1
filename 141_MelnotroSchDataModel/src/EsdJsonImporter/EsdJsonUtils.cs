/*
 * Converts an ESD-JSON type string into the `EsdJsonObjectType` enum using the constants from
 * `EsdJsonImporterConsts`.
 */
namespace Melnotro.Sch.DataModel.EsdJsonImporter
{
    using Melnotro.Sch.DataModel.EsdJsonImporter;

    internal class EsdJsonUtils
    {
        public static EsdJsonObjectType ObjectTypeToEnum(string objType)
        {
            // Null and empty strings both map to `Unknown` before the switch is reached.
            if (string.IsNullOrEmpty(objType)) return EsdJsonObjectType.Unknown;
            // Cases are exact, case-sensitive matches. Any unrecognised value, such as "Group"
            // with a capital G, falls through to `Unknown`.
            switch (objType)
            {
                case EsdJsonImporterConsts.ObjectTypeFunctionalBlock: return EsdJsonObjectType.FunctionalBlock;
                case EsdJsonImporterConsts.ObjectTypeConnection: return EsdJsonObjectType.Connection;
                case EsdJsonImporterConsts.ObjectTypeImage: return EsdJsonObjectType.Image;
                case EsdJsonImporterConsts.ObjectTypeParameter: return EsdJsonObjectType.Parameter;
                case EsdJsonImporterConsts.ObjectTypeKeyComponent: return EsdJsonObjectType.KeyComponent;
                case EsdJsonImporterConsts.ObjectTypePinConfiguration: return EsdJsonObjectType.PinConfiguration;
                case EsdJsonImporterConsts.ObjectTypeText: return EsdJsonObjectType.Text;
                case EsdJsonImporterConsts.ObjectTypePrimitive: return EsdJsonObjectType.Primitive;
                case EsdJsonImporterConsts.ObjectTypeGroup: return EsdJsonObjectType.Group;
            }
            return EsdJsonObjectType.Unknown;
        }
    }
}
