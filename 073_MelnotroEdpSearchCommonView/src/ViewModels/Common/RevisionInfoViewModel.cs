/*
 * Immutable display model for a revision: it copies the id, GUID and lifecycle state text from the
 * DTO and converts the state's PCB colour value to a WPF Color.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.UI.Utils;
using System.Windows.Media;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class RevisionInfoViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// dto must not be null, since its members are read directly.
    /// </summary>
    public RevisionInfoViewModel(RevisionInfoDto dto)
    {
        Id = dto.RevisionId;
        Guid = dto.RevisionGuid;
        StateText = dto.LifeCycleStateHrid;
        StateColor = ColorUtils.PcbColorToColor(dto.LifeCycleStateColor);
    }

    public string Id { get; }

    public string Guid { get; }

    public string StateText { get; }

    public Color StateColor { get; }
}
