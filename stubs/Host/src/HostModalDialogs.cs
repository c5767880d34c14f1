// Stands in for the user at the native host program: no one sits at the host stand-in, so a modal
// Windows Forms dialog that a plug-in shows during a command (its own form or a message box) is
// printed with its caption and closed as soon as it waits for input; the dialog answers Cancel.
using System;
using System.IO;
using System.Windows.Forms;

namespace Host
{
    internal static class HostModalDialogs
    {
        public static void CloseWhenShown(TextWriter output)
        {
            try
            {
                // Idle is raised by the dialog's own message loop once it has nothing more to do.
                Application.Idle += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!form.Modal || !form.Visible)
                            continue;
                        output.WriteLine($"Host: dialog [{form.Text}] ({form.GetType().Name}) closed");
                        form.Close();
                        return;
                    }
                };
            }
            catch (TypeInitializationException)
            {
                // Without a display Windows Forms cannot start, so no plug-in can show a dialog either.
            }
        }
    }
}
