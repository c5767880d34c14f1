/*
 * Extension method ranking SdmModificationKind values, with removals given lower numbers than
 * additions. Sorting ascending by Priority puts removals first. Any kind without a case throws
 * ArgumentOutOfRangeException.
 */
namespace Melnotro.Edp.Interfaces.SystemDataModelInterfaces
{
    public static class SdmModificationPriority
    {
        public static int Priority(this SdmModificationKind modificationKind)
        {
            switch (modificationKind)
            {
                case SdmModificationKind.eRemoveHardwareComponent: return 1;
                case SdmModificationKind.eRemovePinFunction: return 2;

                case SdmModificationKind.eAddHardwareComponent: return 101;
                case SdmModificationKind.eAddPinFunction: return 102;

                default: throw new System.ArgumentOutOfRangeException(nameof(modificationKind), modificationKind, null);
            }
        }
    }
}
