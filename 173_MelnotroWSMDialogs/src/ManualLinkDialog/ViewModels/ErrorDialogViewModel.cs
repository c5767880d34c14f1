/*
 * Splits a list of error messages into a lead message and the remaining ones, flagging when more
 * than one was given.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
    public class ErrorDialogViewModel : NotifyPropertyChangedBase
    {
        public ErrorDialogViewModel(string title, string header, List<string> messages)
        {
            var tmp = messages;

            Title = title;
            Header = header;
            // First throws on an empty list, so callers must pass at least one message.
            Message = tmp.First();
            IsCombinedMessage = tmp.Count > 1;


            // Removes the lead from the caller's own list, so [a, b, c] gives Message a and
            // Messages [b, c].
            tmp.Remove(Message);

            Messages = tmp;
        }

        public string Title { get; }
        public string Header { get; }
        public string Message { get; }
        public List<string> Messages { get; }
        public bool IsCombinedMessage { get; }
    }
}
