/*
 * Wraps the form's Show and ShowDialog calls so the calling thread's SynchronizationContext is
 * handled around them. When the static flag is set, the current context is captured before the
 * call and put back in a finally block, even if the call throws or swaps the context. When the
 * flag is clear, a WindowsFormsSynchronizationContext is installed first if the thread has none,
 * and it stays in place afterwards. The four members are declared with new, so they hide the base
 * methods: only calls made through a reference of this type or a subclass pass through the
 * wrapper.
 */
namespace Melnotro.Controls.BaseForm
{

    using System.Windows.Forms;
    using System.Threading;

    public class SynchronizationContextRestoreBaseXtraForm : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Static, so one setting governs every instance of this form type on every thread.
        /// </summary>
        public static bool DisableWindowsFormsSynchronizationContextAutoInstall { get; set; }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            var ownerWindow = owner;

            return ExecuteWithSynchronizationContextRestore(delegate()
            {
                return base.ShowDialog(ownerWindow);
            });
        }

        public new DialogResult ShowDialog()
        {
            return ExecuteWithSynchronizationContextRestore(() => base.ShowDialog());
        }

        public new void Show()
        {
                ExecuteWithSynchronizationContextRestore(() => base.Show());
        }

        public new void Show(IWin32Window owner)
        {
            var ownerWindow = owner;

            ExecuteWithSynchronizationContextRestore(delegate()
            {
                base.Show(ownerWindow);
            });
        }

        /// <summary>
        /// Adapts the action to a Func&lt;bool&gt; so it can reuse the restore logic; the true it
        /// returns is thrown away.
        /// </summary>
        private void ExecuteWithSynchronizationContextRestore(System.Action action)
        {
            if (DisableWindowsFormsSynchronizationContextAutoInstall)
            {
                ExecuteWithSynchronizationContextRestoreImpl(() =>
                {
                    action();
                    return true;
                });
            }
            else
            {
                if (SynchronizationContext.Current == null)
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                }

                action();
            }
        }

        private T ExecuteWithSynchronizationContextRestore<T>(System.Func<T> func)
        {
            if (DisableWindowsFormsSynchronizationContextAutoInstall)
            {
                return ExecuteWithSynchronizationContextRestoreImpl(func);
            }
            else
            {
                if (SynchronizationContext.Current == null)
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                }
            }

            return func();
        }

        private T ExecuteWithSynchronizationContextRestoreImpl<T>(System.Func<T> func)
        {
            // May be null when the thread had no context; setting null back in the finally
            // restores that state.
            var savedSynchronizationContext = SynchronizationContext.Current;

            try
            {
                return func();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(savedSynchronizationContext);
            }
        }

    }
}
