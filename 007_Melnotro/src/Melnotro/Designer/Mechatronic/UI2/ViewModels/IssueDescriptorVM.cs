/*
 * Wraps one IssueDescriptor for display, deriving the message, severity flags and detail state
 * from it. It also keeps an expand/collapse flag that the ExpandDetails command toggles. ToString
 * gives the text that ErrorMessageVM copies to the clipboard.
 */
using System;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Plugin.Infrastructure;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class IssueDescriptorVM : ViewModelBase
    {
        private IssueDescriptor issue;
        private bool isDetailsShown;

        public IssueDescriptorVM(IssueDescriptor issue)
        {
            this.issue = issue;
            ExpandDetails = new SimpleCommand(ExpandDetailsExecute);
        }

        /// <summary>
        /// Trailing carriage returns and line feeds are trimmed, and a null message stays null.
        /// </summary>
        public string Message => issue.Message?.TrimEnd('\r', '\n');
        public IssueDescriptor IssueDescriptor => issue;

        public string Details { get; set; }

        public double ImageSize { get; set; }

        public bool IsInfo => issue.Level == LogEntry.Status.Info;
        /// <summary>
        /// Critical counts as an error, so no separate critical flag exists.
        /// </summary>
        public bool IsError => issue.Level == LogEntry.Status.Error || issue.Level == LogEntry.Status.Critical;
        public bool IsWarning => issue.Level == LogEntry.Status.Warning;
        public bool HaveDetails => !String.IsNullOrEmpty(Details);
        public bool NoDetails => string.IsNullOrEmpty(Details);

        public bool IsDetailsShown
        {
            get
            {
                return isDetailsShown;
            }
            set
            {
                if (isDetailsShown != value)
                {
                    isDetailsShown = value;
                    OnPropertyChanged("IsDetailsShown");
                }
            }
        }

        public ICommand ExpandDetails { get; set; }

        public void ExpandDetailsExecute()
        {
            IsDetailsShown = !IsDetailsShown;
        }

        public override string ToString()
        {
            // For example, a Warning with message "Disk full" and no details gives "Warning: Disk
            // full"; when details are present, they follow on a new line.
            string text = $"{issue.Level}: {Message}";
            if (HaveDetails)
                text += System.Environment.NewLine;
            text += Details;
            return text;
        }
    }
}
