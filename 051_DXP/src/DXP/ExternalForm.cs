using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A plug-in's form that the host places in one of its own windows (IExternalForm): the host
    /// hands it the holding window, shows, hides, sizes and focuses it; disposing it disposes the
    /// form.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ExternalForm : IExternalForm, IDisposable
    {
        public ExternalForm(Form argFrm)
        {
            Frm = argFrm;
        }

        public Form Frm { get; }

        /// <summary>The host window the form is placed in, once the host has set it.</summary>
        protected IExternalFormHolder ParentWindow { get; private set; }

        public virtual void SetParentWindow(IExternalFormHolder argParentWindow) => ParentWindow = argParentWindow;

        public virtual void ParentWindowCreated()
        {
        }

        public virtual void ParentWindowDestroyed()
        {
        }

        public void GetBounds(ref int argLeft, ref int argTop, ref int argWidth, ref int argHeight)
        {
            var bounds = Frm.Bounds;
            argLeft = bounds.Left;
            argTop = bounds.Top;
            argWidth = bounds.Width;
            argHeight = bounds.Height;
        }

        public virtual string GetCaption() => Frm.Text;

        public nint GetHandle() => Frm.Handle;

        public virtual void Hide() => Frm.Hide();

        public virtual void SetBounds(int argLeft, int argTop, int argWidth, int argHeight) =>
            Frm.SetBounds(argLeft, argTop, argWidth, argHeight);

        public virtual void SetFocus() => Frm.Focus();

        public virtual void Show() => Frm.Show();

        public virtual void FocusFirstTabStop() => Frm.SelectNextControl(null, true, true, true, true);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Frm?.Dispose();
            }
        }
    }
}
