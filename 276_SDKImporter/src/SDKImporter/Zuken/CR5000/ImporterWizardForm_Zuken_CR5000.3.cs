using SDKImporter.UI;

namespace SDKImporter.Zuken.CR5000
{
    public partial class ImporterWizardForm_Zuken_CR5000 : ImporterWizardForm
    {
    }
}
