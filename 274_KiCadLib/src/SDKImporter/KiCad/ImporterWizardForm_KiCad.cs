namespace SDKImporter.KiCad
{
    /// <summary>
    /// The KiCad import wizard's form as the importer creates it (written from its caller: its
    /// pages are in no file of the tree). It keeps the importer it drives, the open-file dialogs'
    /// filter and the step it starts on: the introduction when asked for, else the design files.
    /// </summary>
    public class ImporterWizardForm_KiCad : DevExpress.XtraEditors.XtraForm
    {
        public ImporterWizardForm_KiCad(ImporterController_KiCad importerController)
        {
            ImporterController = importerController;
        }

        public ImporterController_KiCad ImporterController { get; }

        public string FileFilter { get; set; }

        internal WizardStepEnum CurrentStep { get; private set; }

        public void InitWizardController(bool showIntro)
        {
            CurrentStep = showIntro ? WizardStepEnum.Intro : WizardStepEnum.DesignFiles;
        }
    }
}
