/*
 * Loads revision information through an async factory. A non-null result is wrapped in a
 * RevisionInfoViewModel and its revision GUID is kept for callers, and HasResult follows whether
 * the factory returned a result.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class RevisionInfoLoaderViewModel : LoaderViewModelBase<RevisionInfoDto>
{
    private RevisionInfoViewModel revisionInfo;

    public RevisionInfoLoaderViewModel(Func<Task<RevisionInfoDto>> resultTaskCreator) : base(resultTaskCreator)
    {
    }

    public RevisionInfoViewModel RevisionInfo
    {
        get => revisionInfo;
        private set => Set(ref revisionInfo, value);
    }

    public string RevisionGuid { get; private set; }

    protected override void OnLoaded(RevisionInfoDto result)
    {
        if (result != null)
        {
            RevisionInfo = new RevisionInfoViewModel(result);
            RevisionGuid = result.RevisionGuid;
        }

        HasResult = result != null;
    }
}
