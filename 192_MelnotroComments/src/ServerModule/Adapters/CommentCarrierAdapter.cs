/*
 * Base for comment carrier adapters. It holds a typed CommentCarrier and leaves each subclass to
 * decide what GetDataObject returns. It also stores a command executor that stays null until
 * SetCommandExecutor is called, and the getter hands that executor back unchanged.
 */
using Melnotro.Comments.ServerModule.IppIntegration;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters
{
    internal abstract class CommentCarrierAdapter<T> : ICommentCarrier, IIppSupportingCommentObject where T : CommentCarrier
    {
        public CommentCarrierAdapter(T adaptedObject)
        {
            AdaptedObject = adaptedObject;
        }

        protected T AdaptedObject { get; }

        public abstract object GetDataObject();

        private ICommentCarrierCommandExecutor commandExecutor;

        public ICommentCarrierCommandExecutor GetCommandExecutor()
        {
            return commandExecutor;
        }

        public void SetCommandExecutor(ICommentCarrierCommandExecutor value)
        {
            commandExecutor = value;
        }

    }
}
