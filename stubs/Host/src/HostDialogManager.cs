// Stands in for the native host program's dialog manager (RT_ClientServerInterface.IUIDialogManager):
// no user sits at the host stand-in, so each message is printed with its caption, and a confirmation
// is printed and answered as a user who declines would (Cancel, No), or, run with --confirm, as one who
// accepts (OK, Yes).
using System;
using System.IO;
using RT_ClientServerInterface;

namespace Host
{
    public class HostDialogManager : IUIDialogManager
    {
        private readonly TextWriter output;

        public HostDialogManager(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Whether the user accepts each confirmation (--confirm).</summary>
        public static Boolean Accept { get; set; }

        public void ShowInfo(String argText, String argCaption) => Print("information", argText, argCaption);

        public void ShowWarning(String argText, String argCaption) => Print("warning", argText, argCaption);

        public void ShowError(String argText, String argCaption) => Print("error", argText, argCaption);

        public Boolean ConfirmOKCancel(String argText, String argCaption)
        {
            Print(Accept ? "confirmation (OK)" : "confirmation (Cancel)", argText, argCaption);
            return Accept;
        }

        public Boolean ConfirmNoYes(String argText, String argCaption)
        {
            Print(Accept ? "confirmation (Yes)" : "confirmation (No)", argText, argCaption);
            return Accept;
        }

        public TDialogResult ConfirmNoYesCancel(String argText, String argCaption)
        {
            Print(Accept ? "confirmation (Yes)" : "confirmation (Cancel)", argText, argCaption);
            return Accept ? TDialogResult.mrYes : TDialogResult.mrCancel;
        }

        private void Print(String kind, String text, String caption)
        {
            output.WriteLine($"Host: {kind} [{caption}] {text}");
        }
    }
}
