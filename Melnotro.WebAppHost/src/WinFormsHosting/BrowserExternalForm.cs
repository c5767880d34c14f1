/*
 * Adapts a Windows Forms form to the host's IExternalForm. The constructor turns it into a
 * borderless child window, and every other call forwards to the wrapped form.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WebAppHost.WinFormsHosting;

/// <summary>
/// A Windows Forms form that the host embeds in its document frame as an external form: borderless,
/// not top-level, placed, shown and focused as the host asks.
/// </summary>
public class BrowserExternalForm : IExternalForm
{
    public BrowserExternalForm(Form form)
    {
        Frm = form;
        Frm.FormBorderStyle = FormBorderStyle.None;
        Frm.TopLevel = false;
        Frm.ShowInTaskbar = false;
    }

    public Form Frm { get; }

    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual string GetCaption() => Frm.Text;

    public void SetParentWindow([MarshalAs(UnmanagedType.Interface)] IExternalFormHolder argParentWindow)
    {
        // Only an ExternalFormComponent holder gives a parent, found from its handle; any other
        // holder, or null, leaves the form with no parent.
        Frm.Parent = (argParentWindow as ExternalFormComponent) is { } holder ? Control.FromHandle(holder.Handle) : null;
    }

    public void ParentWindowCreated() { }

    public void ParentWindowDestroyed() { }

    public void GetBounds(ref int argLeft, ref int argTop, ref int argWidth, ref int argHeight)
    {
        argLeft = Frm.Left;
        argTop = Frm.Top;
        argWidth = Frm.Width;
        argHeight = Frm.Height;
    }

    /// <summary>
    /// Reading Handle creates the window handle if the form has none yet.
    /// </summary>
    public nint GetHandle() => Frm.Handle;

    public void Hide() => Frm.Hide();

    public void SetBounds(int argLeft, int argTop, int argWidth, int argHeight) => Frm.SetBounds(argLeft, argTop, argWidth, argHeight);

    public void SetFocus() => Frm.Focus();

    public void Show() => Frm.Show();

    /// <summary>
    /// Starting from null, moving forward through tab stops only, nested and wrapping, this selects
    /// the form's first tab stop.
    /// </summary>
    public void FocusFirstTabStop() => Frm.SelectNextControl(null, true, true, true, true);
}
