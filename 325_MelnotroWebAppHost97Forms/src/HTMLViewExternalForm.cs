using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WebAppHost97.Forms;

/// <summary>
/// The WebAppHost97 server's HTML view as an external form: a borderless form the host embeds in
/// its document frame, navigated to an address, reporting that address and its caption. Drawing
/// the page is the host's browser engine's work (not in this tree): this form keeps the
/// navigation.
/// </summary>
public class HTMLViewExternalForm : IExternalForm, IHTMLViewExternalForm
{
    private string address = "about:blank";

    public HTMLViewExternalForm(bool useThemedBackground)
    {
        Frm = new Form { FormBorderStyle = FormBorderStyle.None, TopLevel = false, ShowInTaskbar = false };
        if (useThemedBackground)
            Frm.BackColor = SystemColors.Control;
    }

    public Form Frm { get; }

    public void NavigateTo([In, MarshalAs(UnmanagedType.BStr)] string argAddress) => NavigateToImpl(argAddress);

    protected virtual void NavigateToImpl(string url)
    {
        address = string.IsNullOrEmpty(url) ? "about:blank" : url;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual string GetAddress() => address;

    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual string GetCaption() => address;

    public void SetParentWindow([MarshalAs(UnmanagedType.Interface)] IExternalFormHolder argParentWindow)
    {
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

    public nint GetHandle() => Frm.Handle;

    public void Hide() => Frm.Hide();

    public void SetBounds(int argLeft, int argTop, int argWidth, int argHeight) => Frm.SetBounds(argLeft, argTop, argWidth, argHeight);

    public void SetFocus() => Frm.Focus();

    public void Show() => Frm.Show();

    public void FocusFirstTabStop() => Frm.SelectNextControl(null, true, true, true, true);
}
