using System.Collections;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A collection whose whole content can be replaced with one change notification.
    /// </summary>
    public interface ICollectionWithSuppressChangeEvents
    {
        void ReplaceAll(IEnumerable items);
    }
}
