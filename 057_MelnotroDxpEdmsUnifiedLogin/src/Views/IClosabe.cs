using System.ComponentModel;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Views;

/// <summary>
/// Closable view exposing Close and a cancelable Closing event.
/// </summary>
public interface IClosabe
{
    void Close();
    event CancelEventHandler Closing;
}
