/*
 * A base form that captures a Windows Forms synchronization context at construction, so derived
 * forms can post work back to the thread that created them.
 */
using DXP;
using System.Threading;
using System.Windows.Forms;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    public class SynchronizedBaseForm : BaseForm
    {
        #region **************************** Properties *******************************************

        public SynchronizationContext FormSynchronizationContext { get; private set; }

        #endregion

        #region **************************** Constructors *****************************************
        public SynchronizedBaseForm()
        {
            SynchronizationContext context = SynchronizationContext.Current;
            // Reuses the current context only if it is already a Windows Forms one; otherwise it
            // creates a new one.
            if (!(context is WindowsFormsSynchronizationContext))
            {
                context = new WindowsFormsSynchronizationContext();
            }

            FormSynchronizationContext=context;
        }
        #endregion
    }
}
