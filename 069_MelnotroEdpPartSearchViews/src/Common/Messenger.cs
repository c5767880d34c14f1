/*
 * A single process-wide DevExpress messenger, thread-safe, that holds recipient actions by weak
 * reference.
 */
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    public class Messenger
    {
        public static IMessenger DefaultMessenger { get; } = new DevExpress.Mvvm.Messenger(true, ActionReferenceType.WeakReference);
    }
}
