using System.Windows.Media;
using Melnotro.PCB.CollaborateMerge.Module.Models;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>A kind of difference and the colour the board shows it in (the merge view's legend).</summary>
public class DifferenceTypeViewModel : ModelWithColorViewModel
{
    private readonly DifferenceTypeInfo differenceTypeInfo;

    public DifferenceTypeViewModel(DifferenceTypeInfo differenceTypeInfo)
    {
        this.differenceTypeInfo = differenceTypeInfo;
    }

    public override string Name => differenceTypeInfo.Name;

    public override Brush? RectangleBrush => new SolidColorBrush(differenceTypeInfo.Color);
}
