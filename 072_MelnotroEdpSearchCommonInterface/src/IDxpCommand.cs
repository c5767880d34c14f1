namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// A command of the design host offered in a search's menu: its caption, state and action.
/// </summary>
public interface IDxpCommand
{
    string Caption { get; }

    bool IsEnabled { get; }

    bool IsVisible { get; }

    Action Action { get; }
}
