/*
 * Holds the bindable state of a publish dialog: its title and a wait indicator with its own title,
 * subtitle and on/off flag. Each property stores its value through the base class Set helper.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Controls.Wpf;

namespace Workflow.ViewModels
{
    public class EdaPublishDialogViewModel : NotifyPropertyChangedBase
    {
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        public string WaitTitle
        {
            get => waitTitle;
            set => Set(ref waitTitle, value);
        }

        public string WaitSubTitle
        {
            get => waitSubTitle;
            set => Set(ref waitSubTitle, value);
        }

        public bool IsWaiting
        {
            get => isWaiting;
            set => Set(ref isWaiting, value);
        }

        private string title;
        private string waitTitle;
        private string waitSubTitle;
        private bool isWaiting;
    }
}
