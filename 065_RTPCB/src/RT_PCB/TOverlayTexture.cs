/*
 * Eight byte-sized overlay textures: none (0) and DRC (1), then six merge variants, 2 to 7, with
 * each add placed just before its remove.
 */
namespace RT_PCB
{
    public enum TOverlayTexture : byte
    {
        otNone,
        otDRC,
        otMergeAdd,
        otMergeRemove,
        otMergeHeadAdd,
        otMergeHeadRemove,
        otMergeWorkingAdd,
        otMergeWorkingRemove
    }
    public static class TOverlayTextureConsts
    {
        public const TOverlayTexture First = TOverlayTexture.otNone;
        public const TOverlayTexture Last = TOverlayTexture.otMergeWorkingRemove;
    }
}
