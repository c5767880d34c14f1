/*
 * Adapts the document repository to IOptionsPage, so its system colors and 3D view options can
 * appear as a global options page. The sections go straight to the base constructor with a null
 * notification publisher, and the 3D section gets false for its flag. Page callbacks map onto the
 * base form: reset calls the repository's ResetToDefaults and then Reload, post-edit calls Apply,
 * and applying form options just reloads.
 */
using MultiBoardAssembly.DocumentPanel.Services;
using RT_ClientServerInterface;
using System;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class GlobalConfigurationViewModel : FormPanelViewModel, IOptionsPage
    {

        public GlobalConfigurationViewModel(string header,
                                      IMultiboardAssemblyDocumentRepository repository) :
            base(new MultiboardViewModelBase[] 
                { 
                    new SystemColorsOptionsCollectionDefaultPrimitivesViewModel(null, repository.SystemColorsRepositories),
                    new Document3DOptionsViewModel(null, repository.View3DOptionsRepository, false)
                })
        {
            this.Header = header;
            this.repository = repository;
        }

        public String Header { get; }

        public bool GetModified() => this.IsModified;
        /// <summary>
        /// The argument is ignored; GetModified reports only what the sections say through
        /// IsModified.
        /// </summary>
        public void SetModified(bool argValue) 
        { }

        public void GetStateControls() 
        { }

        public void SetStateControls() 
        { }

        public int GetNotificationCode() => 0;
        public void SetDefaultState()
        {
            this.repository.ResetToDefaults();
            this.Reload();
        }
        public void PostEditControls()
        {
            this.Apply();
        }

        public IOptionsFormDataManager OptionsFormDataManager()
        {
            return this.repository.GetOptionsFormDataManager();
        }

        /// <summary>
        /// Reports success every time, after re-reading the stored values into the sections.
        /// </summary>
        public bool TryApplyFormOptions()
        {
            this.Reload();
            return true;
        }

        private IMultiboardAssemblyDocumentRepository repository;
    }
}
