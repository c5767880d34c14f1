/*
 * Phases of an add-in update, from none available through completion or failure.
 */
namespace SelsaRix.Importer.Model
{
    public enum AddinUpdateStateType
    {
        NoUpdates = 0,
        HasUpdates,
        InProgress,
        Success,
        Failed
    }
}
