/*
 * Marks the two stages of placing a drawing item: started and finished.
 */
namespace Melnotro.Comments.Contracts.Events
{
    public enum DrawingItemPlaceProcessStatus
    {
        Started,
        Finished
    }
}
