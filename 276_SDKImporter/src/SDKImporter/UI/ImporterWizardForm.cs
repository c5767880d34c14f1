using System;
using System.Collections;
using System.Collections.Generic;
using SDKImporter.LogReport;

namespace SDKImporter.UI
{
    /// <summary>
    /// The import wizard's form (written from the importer's wizard, which derives from it): the
    /// importer it drives, the open-file dialogs' filter and the wizard's steps. Moving on from a
    /// step completes it (CompleteCurrentStep), the step entered is readied first (InitNewtStep,
    /// which may choose another step), then the change is handled and the form's controls updated.
    /// </summary>
    public class ImporterWizardForm : DevExpress.XtraEditors.XtraForm
    {
        public ImporterWizardForm()
        {
        }

        public ImporterWizardForm(ImporterController importerController)
        {
            ImporterController = importerController;
        }

        protected ImporterController ImporterController { get; }

        public string FileFilter { get; set; }

        public WizardController WizardController { get; private set; }

        /// <summary>
        /// A new set of steps (no step current yet), handled by this form.
        /// </summary>
        public virtual void InitWizardController(bool showIntro)
        {
            WizardController = new WizardController();
            WizardController.Steps.StepChanging += (sender, e) =>
            {
                if (e.CurrentStep != null && e.NextStep.StepIndex > e.CurrentStep.StepIndex)
                {
                    CompleteCurrentStep(e.CurrentStep);
                }
                var next = e.NextStep;
                InitNewtStep(ref next);
                e.NextStep = next;
            };
            WizardController.Steps.StepChanged += (sender, e) =>
            {
                StepChangedHandler(sender, e);
                UpdateWizardControls();
            };
        }

        protected virtual void CompleteCurrentStep(WizardStep step)
        {
        }

        protected virtual void InitNewtStep(ref WizardStep step)
        {
        }

        protected virtual void StepChangedHandler(object sender, StepChangedEventArgs e)
        {
        }

        protected virtual void UpdateWizardControls()
        {
        }
    }

    public class WizardController
    {
        public WizardSteps Steps { get; } = new WizardSteps();
    }

    /// <summary>
    /// One step of the wizard: its name, its place among the steps and the page it shows.
    /// </summary>
    public class WizardStep
    {
        public WizardStep(string name, int stepIndex)
        {
            Name = name;
            StepIndex = stepIndex;
        }

        public string Name { get; }

        public int StepIndex { get; }

        public DevExpress.XtraTab.XtraTabPage Page { get; set; }
    }

    /// <summary>
    /// The steps in the order they were added, and the current one (none before the first move).
    /// A move tells its handlers first (they may choose another step to enter), then makes the
    /// step entered the current one and tells them again; a move past either end does nothing.
    /// </summary>
    public class WizardSteps : IEnumerable<WizardStep>
    {
        private readonly List<WizardStep> steps = new List<WizardStep>();

        public event StepChangingDelegate StepChanging;

        public event StepChangedDelegate StepChanged;

        public WizardStep Current => CurrentIndex >= 0 ? steps[CurrentIndex] : null;

        public int CurrentIndex { get; private set; } = -1;

        public WizardStep Add(string name)
        {
            var step = new WizardStep(name, steps.Count);
            steps.Add(step);
            return step;
        }

        public void Next() => MoveTo(CurrentIndex + 1);

        public void Prev() => MoveTo(CurrentIndex - 1);

        private void MoveTo(int index)
        {
            if (index < 0 || index >= steps.Count)
                return;

            var changing = new StepChangingEventArgs(Current, steps[index]);
            StepChanging?.Invoke(this, changing);
            if (changing.NextStep == null)
                return;

            CurrentIndex = changing.NextStep.StepIndex;
            StepChanged?.Invoke(this, new StepChangedEventArgs(Current));
        }

        public IEnumerator<WizardStep> GetEnumerator() => steps.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace SDKImporter
{
    /// <summary>
    /// A move of the wizard about to happen: the step left and the step to enter, which a handler
    /// may replace.
    /// </summary>
    public class StepChangingEventArgs : EventArgs
    {
        public StepChangingEventArgs(UI.WizardStep currentStep, UI.WizardStep nextStep)
        {
            CurrentStep = currentStep;
            NextStep = nextStep;
        }

        public UI.WizardStep CurrentStep { get; }

        public UI.WizardStep NextStep { get; set; }
    }

    /// <summary>
    /// A move of the wizard done: the step now current.
    /// </summary>
    public class StepChangedEventArgs : EventArgs
    {
        public StepChangedEventArgs(UI.WizardStep currentStep)
        {
            CurrentStep = currentStep;
        }

        public UI.WizardStep CurrentStep { get; }
    }
}
