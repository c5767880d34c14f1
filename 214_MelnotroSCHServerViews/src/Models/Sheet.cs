/*
 * Row model for a sheet file with its assignment and a check box. IsChanged becomes true on any
 * write to IsChecked, even one that keeps the value, and nothing here resets it. The constructor
 * writes the field directly, so a new sheet starts unchanged.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Interfaces.Extenstions;

namespace Melnotro.SCH.ServerViews.Models
{
    public class Sheet : NotifyPropertyChangedBase
    {
        public Sheet(string fileName, bool isChecked, string assignedTo)
        {
            FileName = fileName;
            AssignedTo = assignedTo;
            this.isChecked = isChecked;
        }

        public string FileName { get; }

        public string AssignedTo { get; }

        public bool IsChanged { get; private set; }

        private bool isChecked;
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                Set(ref isChecked, value);
                IsChanged = true;
            }
        }
    }
}
