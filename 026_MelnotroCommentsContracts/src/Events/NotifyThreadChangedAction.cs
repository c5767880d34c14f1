/*
 * Names the kinds of change that a comment thread notification can report.
 */
namespace Melnotro.Comments.Contracts.Events
{
    public enum NotifyThreadChangedAction
    {
        Add, 
        Remove, 
        Update, 
        Reset, 
        Invalidate
    }
}
