/*
 * Manifest processing states, numbered from zero, so Unknown is the default.
 */
namespace SelsaRix.UploaderStorage.ForgeOss.Model
{
    public enum ManifestStatus
    {
        Unknown,
        Pending,
        InProgress,
        Complete,
        Failed
    }
}
