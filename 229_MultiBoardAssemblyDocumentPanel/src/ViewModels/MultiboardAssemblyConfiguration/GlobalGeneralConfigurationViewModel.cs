/*
 * Works like the global configuration page as an IOptionsPage adapter, but over the general-config
 * repository with one PCB import options section, built with a null publisher and false. Reset
 * calls the repository's ResetToDefaults and then Reload, so the section shows the new stored
 * values. PostEditControls writes pending edits with Apply, and TryApplyFormOptions reloads.
 */
using MultiBoardAssembly.DocumentPanel.Services;
using RT_ClientServerInterface;
using System;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class GlobalGeneralConfigurationViewModel : FormPanelViewModel, IOptionsPage
    {

        public GlobalGeneralConfigurationViewModel(string header,
                                      IMultiboardAssemblyGeneralConfigRepository repository) :
                    base(new MultiboardViewModelBase[]
                    {
                        new PCBImportOptionsViewModel(null, repository.PCBImportOptionsRepository, false),

                    })
        {
            this.Header = header;
            this.repository = repository;
        }

        public String Header { get; }
                
        public bool GetModified() => this.IsModified;
        /// <summary>
        /// The argument is ignored, so the modified state comes only from the section through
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

        public bool TryApplyFormOptions()
        {
            this.Reload();
            // Returns true every time; there is no failing path.
            return true;
        }

        private IMultiboardAssemblyGeneralConfigRepository repository;
    }
}
