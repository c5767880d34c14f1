/*
 * When a locked texture shows: never 0, always 1, or only while highlighting 2. A zeroed value
 * means never.
 */
namespace RT_PCB
{
    public enum TShowLockedTextureKind : byte
    {
        eShowLockedTexture_Never,
        eShowLockedTexture_Always,
        eShowLockedTexture_WhenHighlighting,
    }

    public static class TShowLockedTextureKindConsts
    {
        public const TShowLockedTextureKind First = TShowLockedTextureKind.eShowLockedTexture_Never;
        public const TShowLockedTextureKind Last = TShowLockedTextureKind.eShowLockedTexture_WhenHighlighting;
    }
}
