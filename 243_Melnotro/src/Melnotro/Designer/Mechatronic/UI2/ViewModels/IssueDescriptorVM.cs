/*
 * Wraps an IssueDescriptor for display. It maps the issue's level to info, error and warning
 * flags, adds optional details and a link, and exposes an expandable details section whose toggle
 * is a command.
 */
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Plugin.Infrastructure;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class IssueDescriptorVM : ViewModelBase
    {
        public IssueDescriptorVM(IssueDescriptor issue)
        {
            this.issue = issue;

            ExpandDetails = new SimpleCommand(ExpandDetailsExecute);
        }

        private readonly IssueDescriptor issue;
        private bool isDetailsShown;

        /// <summary>
        /// Trailing carriage returns and line feeds are removed; a null message stays null.
        /// </summary>
        public string Message => issue.Message?.TrimEnd('\r', '\n');

        public IssueDescriptor IssueDescriptor => issue;

        public string Details { get; set; }

        public double ImageSize { get; set; }

        /// <summary>
        /// Success counts as info, Error and Fatal as error, and UnknownLevel as warning; other
        /// levels set none of these flags.
        /// </summary>
        public bool IsInfo => issue.Level == LogEntry.Status.Success;

        public bool IsError => issue.Level == LogEntry.Status.Error || issue.Level == LogEntry.Status.Fatal;

        public bool IsWarning => issue.Level == LogEntry.Status.UnknownLevel;

        public bool HaveDetails => !string.IsNullOrEmpty(Details);

        /// <summary>
        /// True only when there is neither details text nor a link.
        /// </summary>
        public bool NoDetails => string.IsNullOrEmpty(Details) && string.IsNullOrEmpty(Url);

        public string Url { get; set; }

        public string UrlName { get; set; }

        public bool HasUrl => !string.IsNullOrEmpty(Url);

        public bool NoUrl => string.IsNullOrEmpty(Url);

        public bool IsDetailsShown
        {
            get
            {
                return this.isDetailsShown;
            }

            set
            {
                // Skips notification when the value is unchanged, so each ExpandDetails toggle
                // raises exactly one change.
                if (this.isDetailsShown == value)
                {
                    return;
                }

                this.isDetailsShown = value;
                this.OnPropertyChanged("IsDetailsShown");
            }
        }

        public ICommand ExpandDetails { get; set; }

        public void ExpandDetailsExecute()
        {
            IsDetailsShown = !IsDetailsShown;
        }

        public override string ToString()
        {
            // Example: level Error, message "Disk full" and details "code 5" give "Error: Disk
            // full", a newline, then "code 5". With null details the result is just the first
            // part, since appending null adds nothing.
            var str = $"{issue.Level}: {Message}";

            if (HaveDetails)
            {
                str += System.Environment.NewLine;
            }

            str += Details;

            return str;
        }
    }
}
