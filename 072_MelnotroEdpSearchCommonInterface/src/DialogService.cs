using RT_ClientServerInterface;

namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>The host's confirmations, as the search parts ask them.</summary>
public class DialogService : IDialogService
{
    public TDialogResult ConfirmYesNoEx(string message)
        => DXP.Utils.ConfirmNoYes(message) ? TDialogResult.mrYes : TDialogResult.mrNo;
}
