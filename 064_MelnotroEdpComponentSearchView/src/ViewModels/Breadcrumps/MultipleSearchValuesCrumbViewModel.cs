/*
 * A breadcrumb with the fixed text "Selected from Web" that stands for a multiple search. It
 * cannot be clicked, and cancelling it resets the multiple search.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps
{
    public class MultipleSearchValuesCrumbViewModel : CrumpValueViewModel
    {
        private const string MultipleSearchCrumbText = "Selected from Web";

        private readonly BreadcrumpsCommandsExecutor commandsExecutor;

        public MultipleSearchValuesCrumbViewModel(BreadcrumpsCommandsExecutor commandsExecutor)
            : base(MultipleSearchCrumbText)
        {
            this.commandsExecutor = commandsExecutor;
        }

        /// <summary>
        /// Not clickable, so the empty ClickExecute below has no effect to provide.
        /// </summary>
        public override bool IsClickable => false;

        protected override void CancelExecute()
        {
            commandsExecutor.ResetMultipleSearch();
        }

        protected override void ClickExecute()
        {
        }
    }
}
