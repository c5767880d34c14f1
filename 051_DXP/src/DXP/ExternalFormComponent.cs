using System;
using System.Windows.Forms;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Holds a host form (an external form of a server) inside a Windows Forms control of the
    /// plug-in: the form is given this holder as its parent window and is kept at the control's
    /// size; setting another form lets the previous one go.
    /// </summary>
    public class ExternalFormComponent : IExternalFormHolder
    {
        private readonly Control control;
        private IExternalForm externalForm;

        /// <summary>The control is asked of the caller once, as the holder is made.</summary>
        public ExternalFormComponent(Func<Control> getControl) : this(getControl())
        {
        }

        public ExternalFormComponent(Control control)
        {
            this.control = control;
            control.Resize += (sender, e) => UpdateBounds();
        }

        /// <summary>
        /// The window handle of the control the form sits in.
        /// </summary>
        public IntPtr Handle => control.Handle;

        public IExternalForm GetExternalForm() => externalForm;

        public void SetExternalForm(IExternalForm form)
        {
            if (externalForm != null)
            {
                externalForm.Hide();
                externalForm.ParentWindowDestroyed();
                externalForm.SetParentWindow(null);
            }

            externalForm = form;
            if (form != null)
            {
                form.SetParentWindow(this);
                form.ParentWindowCreated();
                UpdateBounds();
                form.Show();
            }
        }

        private void UpdateBounds()
        {
            externalForm?.SetBounds(0, 0, control.ClientSize.Width, control.ClientSize.Height);
        }
    }
}
