/*
 * Navigates the browser popup to a task page. It reads the Id and optional Title, requires a
 * connected enterprise vault and a GUI manager, and asks the caller's urlProvider for the address
 * using the id and the vault session handle.
 */
using System;
using System.Web;
using DXP;
using EDP;
using Workflow.Util.Params;
using Workflow.ViewModels;

namespace Workflow.Command;

public class ShowTaskPopupCommand
{
    private readonly BrowserPopupViewModel browserPopupViewModel;

    public ShowTaskPopupCommand(BrowserPopupViewModel browserPopupViewModel) {
        this.browserPopupViewModel = browserPopupViewModel;
    }

    public void Execute(string argParameters, string defaultTitle, Func<string, string, string> urlProvider) {
        var p = new ParametersHelper(argParameters);
        var id = p.GetRequiredStringParameter("Id");
        var title = p.GetOptionalStringParameter("Title", defaultTitle);

        var vault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
        if (vault == null) {
            Log.Logger.Debug("Cannot navigate because user is not connected to Vault");
            return;
        }
        if (DXP.GlobalVars.Client.GetGUIManager() == null) {
            return;
        }
        string sessionId = vault.GetSessionHandle();
        string taskUrl = urlProvider(id, sessionId);
        // The title is URL-decoded even when it is the default, so a '+' in a definition name
        // shows as a space.
        browserPopupViewModel.Title = HttpUtility.UrlDecode(title);
        browserPopupViewModel.NavigateTo(taskUrl);
    }
}
