/*
 * Host options page with an empty form. Its only job is to give the host the data manager supplied
 * by the module, which does the export, import and upgrade work.
 */
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.MaterialLibrary.Module.Settings.OptionsPage
{
    public class MaterialLibraryDxpOptionsPage : DXP.OptionsPage
    {
        private readonly IOptionsFormDataManager optionsFormDataManager;

       
        public MaterialLibraryDxpOptionsPage(IOptionsFormDataManager optionsFormDataManager)
            : base(new MaterialLibraryDxpOptionsForm())
        {
            this.optionsFormDataManager = optionsFormDataManager;
        }

        public override IOptionsFormDataManager OptionsFormDataManager() => optionsFormDataManager;
    }
}
