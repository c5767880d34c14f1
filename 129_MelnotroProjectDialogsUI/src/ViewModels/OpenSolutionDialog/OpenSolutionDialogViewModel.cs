/*
 * Holds the solutions the open-solution dialog offers and the one picked; callers fill the plain
 * list, and only SelectedSolution raises change notices.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Dto.Solution;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenSolutionDialog
{
    /// <summary>The solutions to open, and the one chosen.</summary>
    public class OpenSolutionDialogViewModel : NotifyPropertyChangedBase
    {
        private Solution selectedSolution;

        public List<Solution> Solutions { get; } = new List<Solution>();

        public Solution SelectedSolution { get => selectedSolution; set => Set(ref selectedSolution, value); }
    }
}
