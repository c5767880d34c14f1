using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SdDrawing.Implementation.Preferences.UI
{
    // The system designer's drawing templates options page, which no file of the tree held: written from its
    // caller (the module registers it as the page "SystemDesignerDrawingTemplates", made with the module's
    // composition service). What the page shows is known from no caller: it is the host's options form, empty.
    public class PreferencesTemplatesForm : DXP.OptionsForm
    {
        public PreferencesTemplatesForm(IComponentCompositionService componentCompositionService)
        {
            ComponentCompositionService = componentCompositionService;
        }

        public IComponentCompositionService ComponentCompositionService { get; }
    }
}
