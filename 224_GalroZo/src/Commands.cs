/*
 * Handles menu commands. Each Command_ method starts an action, mostly by creating an Extractor
 * and calling one method on it. Each GetState_ method with the same suffix adjusts the ref flags
 * it receives from the current document's kind or from whether updates exist. The GetState_
 * methods only ever write argEnabled, and several write it only to disable the command, leaving
 * the incoming value untouched otherwise. Command_Configure builds its form here, then reloads the
 * Extractor configuration after the form closes.
 */
using DXP;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.UI;
using System;
using GalroZo.Source_Code;
using SelsaRix.UI.DataProviders;
using GalroZo.UI.Controls;
using System.Windows.Forms;
using RT_ClientServerInterface;

public class Commands
{
    /// <summary>
    /// Leaves every flag as it arrives, so this command's state is never changed here.
    /// </summary>
    public void GetState_LocateBOM(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    public void Command_LocateBOM(IServerDocumentView view, ref string parameters)
    {
        new Extractor().LocateInSelsaRix();
    }
    public void GetState_CreateBOM(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        // With no current document the ?. yields null, which matches neither kind, so the command
        // keeps its incoming state.
        var documentKind = DataManager.GetCurrentDocument()?.DM_DocumentKind();

        if (documentKind == "SCHLIB" || documentKind == "DATABASELIB")
        {
            argEnabled = false;
            return;
        }
    }

    public void Command_CreateBOM(IServerDocumentView view, ref string parameters)
    {
        Extractor x = new Extractor();
        x.Import();
    }

    public void GetState_CreateCatalog(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        // This is the reverse of GetState_CreateBOM: the state is kept only for SCHLIB and
        // DATABASELIB documents, and a null kind from no open document disables the command.
        var documentKind = DataManager.GetCurrentDocument()?.DM_DocumentKind();
        
        if(documentKind != "SCHLIB" && documentKind != "DATABASELIB")
        {
            argEnabled = false;
            return;
        }
    }

    public void Command_WorkspaceManager(IServerDocumentView view, ref string parameters)
    {
        // A null configuration store passes a null file path to the workspace manager.
        SelsaRix.UI.UIHelper.ShowWorkspaceManager(Extractor.GetConfigStore()?.ConfigurationFullFilePath, GlobalVars.Client.GetMainWindowHandle());
    }

    public void GetState_WorkspaceManager(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = true;
    }

    public void Command_CreateCatalog(IServerDocumentView view, ref string parameters)
    {
        Extractor x = new Extractor();
        x.CreateCatalog();
    }

    public void GetState_Configure(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        
    }

    public void Command_Configure(IServerDocumentView view, ref string parameters)
    {
        // The wait cursor is set before the form is built. The Shown handler restores the default
        // cursor once the dialog is visible, and the finally block restores it again on the error
        // path.
        SelsaRix.UI.UIHelper.SetMouseWaitCursor();
        try
        {
            ConfigurationForm<ConfigurationModelMelnotro> configurationForm = new ConfigurationForm<ConfigurationModelMelnotro>(Extractor.GetConfigStore(), Extractor.ExtractProperties);
            #region UIHelper.SetMouseWaitCursor on the Form.Shown event fix
            configurationForm.Shown += (s, e) =>
            {
                SelsaRix.UI.UIHelper.SetMouseDefaultCursor();
            };
            #endregion
            configurationForm.AddSettingsControl(typeof(BoMPropertiesSettings), 1);
            configurationForm.AddSettingsControl(typeof(MelnotroControlsGroup), 3);
            configurationForm.ShowDialog();
            // Runs after the modal dialog closes however it was closed, so the Extractor rereads
            // settings even when nothing was saved.
            Extractor.LoadConfiguration();
        }
        catch (Exception er)
        {
            // Any failure in building or showing the form is reported by its message only.
            MessageBox.Show(er.Message);
        }
        finally
        {
            SelsaRix.UI.UIHelper.SetMouseDefaultCursor();
        }
    }

    public void Command_GeneratePartNumber(IServerDocumentView view, ref string parameters)
    {
        Extractor x = new Extractor();
        x.GeneratePartNumber();
    }

    public void GetState_GeneratePartNumber(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        // Only SCH documents keep the command enabled; a missing document gives null and disables
        // it.
        var documentKind = DataManager.GetCurrentDocument()?.DM_DocumentKind();
        
        if (documentKind != "SCH")
        {
            argEnabled = false;
            return;
        }
    }

    public void Command_UpdateExtractorAddIn(IServerDocumentView view, ref string parameters)
    {
        UpdateAddInService.StartExtractorUpdate();
    }

    public void GetState_UpdateExtractorAddIn(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        // Recomputed each time the state is queried, so enabling follows the current update check.
        if (UpdateAddInService.AddInHasUpdates())
        {
            argEnabled = true;
        }
        else
        {
            argEnabled = false;
        }
    }
}
