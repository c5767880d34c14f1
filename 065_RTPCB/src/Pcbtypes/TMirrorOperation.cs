/*
 * Byte enum of two mirror operations.
 */
namespace Pcbtypes
{
    public enum TMirrorOperation : byte
    {
        eHMirror = 0,
        eVMirror = 1,
        /// <summary>
        /// This alias shares value 0 with eHMirror and adds no new value, so Last stays eVMirror.
        /// </summary>
        MirrorOperation_X = eHMirror,
    }

    public static class TMirrorOperationConsts
    {
        public const TMirrorOperation First = TMirrorOperation.eHMirror;
        public const TMirrorOperation Last = TMirrorOperation.eVMirror;
    }
}
