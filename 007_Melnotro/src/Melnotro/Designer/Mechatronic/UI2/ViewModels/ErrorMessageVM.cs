/*
 * Prepares a list of issue view models for an error dialog. The constructor sizes every issue's
 * icon by the issue count, and the remaining properties size the window and pick the single-issue
 * layout when exactly one issue is given. CopyToClipboard puts the issues' text on the clipboard.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Melnotro.Designer.Mechatronic.Contracts.Issues;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class ErrorMessageVM : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        public string Caption { get; set; }
        public List<IssueDescriptorVM> Issues { get; set; }
        public string ProductInfo { get; set; }

        public bool IsSingleIssue => Issues.Count == 1;
        public bool IsMultipleIssues => Issues.Count > 1;

        public IssueDescriptorVM Issue => Issues.FirstOrDefault();

        public ErrorMessageVM(List<IssueDescriptorVM> issues)
        {
            Issues = issues;
            double imageSize = 16;
            // One issue gets 32, two or three get 24, and four or more get 16; with an empty list
            // nothing is assigned.
            if (Issues.Count == 1)
            {
                imageSize = 32;
            }
            else if (Issues.Count <= 3)
            {
                imageSize = 24;
            }

            foreach (var issue in Issues)
            {
                issue.ImageSize = imageSize;
            }
        }


        #region INotifyPropertyChanged

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public double MaxWidth
        {
            get { return IsSingleIssue ? 450 : 1000; }
        }
        public ResizeMode ResizeMode
        {
            get
            {
                if (IsSingleIssue)
                    return ResizeMode.NoResize;
                return ResizeMode.CanResize;
            }
        }

        public void CopyToClipboard()
        {
            // string.Join calls each IssueDescriptorVM.ToString, giving level, message and any
            // details, with issues separated by newlines.
            var text = string.Join(System.Environment.NewLine, Issues);
            try
            {
                // Any exception from the clipboard call is discarded, so a failed copy is silent.
                Clipboard.SetDataObject(text);
            }
            catch { }
        }
    }
}
