/*
 * Prepares a list of issues for an error dialog. The constructor sizes each issue's icon by how
 * many issues there are, and the single-versus-multiple count also picks the window's maximum
 * width and resize mode. Two copy paths put the issues' text on the clipboard.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Plugin.Infrastructure;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class ErrorMessageVM: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public string Caption { get; set; }

        public List<IssueDescriptorVM> Issues { get; set; }
        
        public string ProductInfo { get; set; }

        public bool IsSingleIssue => Issues.Count == 1;

        public bool IsMultipleIssues => Issues.Count > 1;

        public IssueDescriptorVM Issue => Issues.FirstOrDefault();

        public ICommand CopyCommand { get; }

        /// <summary>
        /// Expects a non-null list, which is stored as given and whose items get their ImageSize
        /// set.
        /// </summary>
        public ErrorMessageVM(List<IssueDescriptorVM> issues)
        {
            Issues = issues;

            double imageSize = 16;
            // One issue gets 32, two or three get 24, and four or more get 16; for example, five
            // issues all get 16.
            if (Issues.Count == 1)
            {
                imageSize = 32;
            }
            else
            {
                imageSize = Issues.Count <= 3 ? 24 : 16;
            }

            foreach (var issue in Issues)
            {
                issue.ImageSize = imageSize;
            }

            CopyCommand = new SimpleCommand(Copy);
        }

        /// <summary>
        /// Bound through CopyCommand; each issue's ToString output is followed by a blank line.
        /// </summary>
        private void Copy()
        {
            var builder = new StringBuilder();
            foreach (var issue in Issues)
            {
                builder.AppendLine(issue.ToString());
                builder.AppendLine();
            }

            Clipboard.SetText(builder.ToString());
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single issue gets a narrow window of fixed size, while several issues allow resizing
        /// up to a width of 1000.
        /// </summary>
        public double MaxWidth => IsSingleIssue ? 450 : 1000;

        public ResizeMode ResizeMode => IsSingleIssue ? ResizeMode.NoResize : ResizeMode.CanResize;

        
        public void CopyToClipboard()
        {
            // string.Join calls each issue's ToString and separates them with one newline;
            // clipboard errors are swallowed, so a failed copy leaves the dialog running.
            var copyTextAndTracebackText = string.Join(System.Environment.NewLine, Issues);

            try
            {
                Clipboard.SetDataObject(copyTextAndTracebackText);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
