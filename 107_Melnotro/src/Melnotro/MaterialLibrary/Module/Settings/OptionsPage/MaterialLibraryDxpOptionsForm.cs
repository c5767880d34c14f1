/*
 * Empty host options form passed to the base by MaterialLibraryDxpOptionsPage; it adds nothing to
 * OptionsForm.
 */
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.MaterialLibrary.Module.Settings.OptionsPage
{
    public class MaterialLibraryDxpOptionsForm : OptionsForm
    {
        public MaterialLibraryDxpOptionsForm()
        {
            
        }
    }
}
