using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.Interfaces.PartRequest;

/// <summary>
/// An action offered on a found part (place, download, add to cart, request ...): its title, the
/// group it is listed in, its system name and the command assigned to it, when it is allowed.
/// </summary>
public interface IPartRequestCommand
{
    string Title { get; }

    string CommandGroup { get; }

    ICommand Command { get; }

    string SystemName { get; }

    bool Allowed { get; }

    object ToolTip { get; }
}
