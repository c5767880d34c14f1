using Melnotro.BOM;
using Melnotro.BOM.Common;

namespace Melnotro.ActiveBOM.Options
{
    public partial class BomDocumentAppearanceOptions : NotifyPropertyChanged, IExportableImportable<BOM.IParameterList>, ICopyable<BomDocumentAppearanceOptions>
    {
    }
}
