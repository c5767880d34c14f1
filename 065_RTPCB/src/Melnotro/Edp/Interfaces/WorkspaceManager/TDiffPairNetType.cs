/*
 * Byte-backed role of a net within a differential pair; eNTUnknown is 0 and so the default.
 */
namespace Melnotro.Edp.Interfaces.WorkspaceManager
{
    public enum TDiffPairNetType : byte
    {
        eNTUnknown = 0,
        eNTPositiveNet,
        eNTNegativeNet,
    }
}
