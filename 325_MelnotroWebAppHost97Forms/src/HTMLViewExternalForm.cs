using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DXP;
using Melnotro.WebAppHost.WinFormsHosting;

namespace Melnotro.WebAppHost97.Forms;

/// <summary>
/// The WebAppHost97 server's HTML view as an external form: a borderless form the host embeds in
/// its document frame, navigated to an address, reporting that address and its caption. Drawing
/// the page is the host's browser engine's work (not in this tree): this form keeps the
/// navigation.
/// </summary>
public class HTMLViewExternalForm : BrowserExternalForm, IHTMLViewExternalForm
{
    private string address = "about:blank";

    public HTMLViewExternalForm(bool useThemedBackground) : this(new Form(), useThemedBackground)
    {
    }

    protected HTMLViewExternalForm(Form form, bool useThemedBackground) : base(form)
    {
        if (useThemedBackground)
            Frm.BackColor = SystemColors.Control;
    }

    public void NavigateTo([In, MarshalAs(UnmanagedType.BStr)] string argAddress) => NavigateToImpl(argAddress);

    protected virtual void NavigateToImpl(string url)
    {
        address = string.IsNullOrEmpty(url) ? "about:blank" : url;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual string GetAddress() => address;

    [return: MarshalAs(UnmanagedType.BStr)]
    public override string GetCaption() => address;
}
