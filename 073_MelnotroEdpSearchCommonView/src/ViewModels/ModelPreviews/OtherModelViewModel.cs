/*
 * Read-only view of an OtherModel preview that copies its name and type once, at construction.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class OtherModelViewModel: NotifyPropertyChangedBase
{
    public OtherModelViewModel(OtherModel preview)
    {
        Name = preview.Name;
        Type = preview.Type;
    }

    public string Name { get; }
    public OtherModelType Type { get; }
}
