using Melnotro.Infrastructure.Messaging;

namespace Melnotro.Infrastructure.Wpf.Messages
{
    /// <summary>
    /// Sent when the view models a layout offers under a parent view and layout group have changed;
    /// a null path or group means every parent or group is stale.
    /// </summary>
    public class ViewModelCollectionChangedMessage : MessageBase
    {
        public ViewModelCollectionChangedMessage(object sender, string parentViewFullPath, string layoutGroup)
            : base(sender)
        {
            ParentViewFullPath = parentViewFullPath;
            LayoutGroup = layoutGroup;
        }

        public string ParentViewFullPath { get; }

        public string LayoutGroup { get; }
    }
}
