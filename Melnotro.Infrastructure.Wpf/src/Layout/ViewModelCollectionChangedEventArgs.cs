using System;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Which layout changed: the parent view (its full view path) and the layout group; null means
    /// every parent or every group.
    /// </summary>
    public class ViewModelCollectionChangedEventArgs : EventArgs
    {
        public ViewModelCollectionChangedEventArgs(string parentViewFullPath, string layoutGroup)
        {
            ParentViewFullPath = parentViewFullPath;
            LayoutGroup = layoutGroup;
        }

        public string ParentViewFullPath { get; }

        public string LayoutGroup { get; }
    }
}
