/*
 * Turns a lazily loaded list of other models into view models once loading completes. Models of
 * Unknown type are dropped. Each remaining model becomes a managed or unmanaged view model,
 * depending on the flag given at construction. HasResult is true only if at least one model passes
 * the filter; a null result returns early and leaves HasResult untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class OtherModelsLoaderViewModel: LoaderViewModelBase<IList<OtherModel>>
{
    private readonly bool isManagedComponent;
    public ObservableCollectionEx<OtherModelViewModel> Previews { get; } = new();
    public OtherModelsLoaderViewModel(Lazy<Task<IList<OtherModel>>> lazyResultTask, bool isManagedComponent) : base(lazyResultTask)
    {
        this.isManagedComponent = isManagedComponent;
    }

    protected override void OnLoaded(IList<OtherModel> result)
    {
        if (result is null)
        {
            return;
        }

        Previews.AddRangeSuppressChangeEvents(result.Where(m=>m.Type != OtherModelType.Unknown).Select<OtherModel, OtherModelViewModel>(preview =>
        {
            if (!isManagedComponent)
            {
                return new UnmanagedOtherModelViewModel(preview);
            }
            else
            {
                return new ManagedOtherModelViewModel(preview);
            }
        }));

        HasResult = Previews.Any();
    }
}
