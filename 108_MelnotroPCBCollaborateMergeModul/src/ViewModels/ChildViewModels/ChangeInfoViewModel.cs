using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Models;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>One difference of the compared revision, which the merge view can merge to the board.</summary>
public class ChangeInfoViewModel : NotifyPropertyChangedBase
{
    private readonly ChangeInfo changeInfo;

    public ChangeInfoViewModel(ChangeInfo changeInfo)
    {
        this.changeInfo = changeInfo;
    }

    public string Name => changeInfo.Name;

    public string Type => changeInfo.Type;

    public ChangeInfo GetSourceObject() => changeInfo;
}
