// Stands in for the native host program's dialog manager (RT_ClientServerInterface.IUIDialogManager):
// no user sits at the host stand-in, so each message is printed with its caption, and a confirmation
// is printed and answered as a user who declines would (Cancel, No).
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

        public void ShowInfo(String argText, String argCaption) => Print("information", argText, argCaption);

        public void ShowWarning(String argText, String argCaption) => Print("warning", argText, argCaption);

        public void ShowError(String argText, String argCaption) => Print("error", argText, argCaption);

        public Boolean ConfirmOKCancel(String argText, String argCaption)
        {
            Print("confirmation (Cancel)", argText, argCaption);
            return false;
        }

        public Boolean ConfirmNoYes(String argText, String argCaption)
        {
            Print("confirmation (No)", argText, argCaption);
            return false;
        }

        public TDialogResult ConfirmNoYesCancel(String argText, String argCaption)
        {
            Print("confirmation (Cancel)", argText, argCaption);
            return TDialogResult.mrCancel;
        }

        private void Print(String kind, String text, String caption)
        {
            output.WriteLine($"Host: {kind} [{caption}] {text}");
        }
    }
}
