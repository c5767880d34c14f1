namespace Melnotro.Comments.UI.Interfaces
{
    /// <summary>
    /// Represent class, that provides API for resume from suspend execution mode using consumer captured id added by <see cref="ISuspendBlockProvider.AddSuspendBlock"/>
    /// </summary>
    public interface ISuspendBlockConsumer
    {
        /// <summary>
        /// Release captured recently suspend block on this active thread
        /// </summary>
        void ReleaseSuspendBlock();
    }
}
