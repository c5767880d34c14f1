using Melnotro.Controls.Wpf;
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    /// <summary>A row of the violations grid: the host's violation and its description.</summary>
    public class Violation : NotifyPropertyChangedBase
    {
        private string description;

        public string Description
        {
            get => description;
            set => Set(ref description, value);
        }

        public IPCB_Violation Data { get; set; }
    }
}
