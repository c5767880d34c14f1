/*
 * Command bodies for the plugin's host commands, each receiving the current document view and a
 * parameter string by reference. Document commands locate the owning CMPTServerDocument from the
 * view, or by path for validation, and do nothing when no such document is found. Parameter
 * strings are split as key=value pairs joined by '|'. State methods either disable editing
 * commands or leave the host's flags as passed. ShowForm opens a standalone editor that has its
 * own presenter running in test mode.
 */
using Melnotro.Interfaces;
using CMPTEditor.Source_Code.Views;
using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Holds no state, so callers may create a new instance for every call.
/// </summary>
public class Commands
{
    public void GetState_ShowCMPTEditor(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    /// <summary>
    /// Each call opens another independent window.
    /// </summary>
    public void Command_ShowCMPTEditor(IServerDocumentView view, ref string parameters)
    {
        ShowForm();
    }

    public void GetState_LinkDocumentToReleaseVault(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    public void Command_LinkDocumentToReleaseVault(IServerDocumentView argContext, ref string argParameters)
    {
        // If the owner is null or some other document type, the command does nothing.
        var document = DXP.IServerDocumentViewHelper.GetOwnerDocument(argContext) as CMPTEditor.Source_Code.CMPTServerDocument;
        if (document != null)
        {
            // For example, "VaultGUID=v|ItemGUID=i|RevisionGUID=r" becomes three entries. A
            // segment without '=' throws IndexOutOfRangeException, and a repeated key throws
            // ArgumentException. Any text after a second '=' in a segment is dropped.
            var parameters = argParameters.Split('|').Select(x => x.Split('=')).ToDictionary(x => x[0], x => x[1]);

            // If any of the three keys is missing, KeyNotFoundException is thrown before
            // LinkToVault is reached.
            document.LinkToVault(parameters["VaultGUID"], parameters["ItemGUID"], parameters["RevisionGUID"]);
        }
    }

    public void GetState_ValidateDocument(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {

    }

    public void Command_ValidateDocument(IServerDocumentView argContext, ref string argParameters)
    {
        // Stays false unless a matching document is open and its Validate returns true.
        var isValid = false;
        var filename = string.Empty;

        // If the FileName value is absent or empty, the lookup is skipped.
        if (DXP.Utils.GetParamterValue(argParameters, "FileName", ref filename) && !string.IsNullOrEmpty(filename))
        {
            // Only a document already open in the client under that path, and of type
            // CMPTServerDocument, is found.
            var document = DXP.IClientHelper.GetDocumentByPath(DXP.GlobalVars.Client, filename) as CMPTEditor.Source_Code.CMPTServerDocument;

            if (document != null)
            {
                isValid = document.Validate();
            }
        }

        // Written under Result as "True" or "False" from bool.ToString, whichever branch was
        // taken.
        DXP.Utils.SetParamterValue(ref argParameters, "Result", isValid.ToString());
    }

    private void ShowForm()
    {
        var mainDialog = new MainServerDialog();
        // The dialog is scaled by the DPI factor on both axes before the presenter is attached.
        var dpiScale = Convert.ToSingle(Melnotro.Controls.Custom.DpiUtils.GetMultiplyScaleIndex(mainDialog));
        mainDialog.Scale(new System.Drawing.SizeF(dpiScale, dpiScale));


        // No ServerDocument is assigned here, unlike the document path in the plugin module;
        // TestMode is set instead.
        var mainPresenter = new CMPTEditor.Source_Code.MainPresenter()
        {
            View = mainDialog.ViewControl,
            TestMode = true
        };

        // Initialize runs before the dialog is shown.
        mainPresenter.Initialize();
        mainDialog.Show();
    }


    public void GetState_Undo(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        // Undo, Redo, Cut, Copy and Paste all report disabled whatever the context, and their
        // Command_ methods below are empty.
        argEnabled = false;
    }

    public void GetState_Redo(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = false;
    }

    public void GetState_Cut(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = false;
    }

    public void GetState_Copy(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = false;
    }

    public void GetState_Paste(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
        argEnabled = false;
    }

    /// <summary>
    /// Import and Export leave every flag as the caller passed it.
    /// </summary>
    public void GetState_Import(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    public void GetState_Export(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
    {
    }

    public void Command_Undo(IServerDocumentView argView, ref string argParameters)
    {
    }

    public void Command_Redo(IServerDocumentView argView, ref string argParameters)
    {
    }

    public void Command_Cut(IServerDocumentView argView, ref string argParameters)
    {
    }

    public void Command_Copy(IServerDocumentView argView, ref string argParameters)
    {
    }

    public void Command_Paste(IServerDocumentView argView, ref string argParameters)
    {
    }

    public void Command_Import(IServerDocumentView argView, ref string argParameters)
    {
        var document = DXP.IServerDocumentViewHelper.GetOwnerDocument(argView) as CMPTEditor.Source_Code.CMPTServerDocument;
        if (document != null)
        {
            // Uses the same key=value parsing as linking; a missing Ext key throws
            // KeyNotFoundException.
            var parameters = argParameters.Split('|').Select(x => x.Split('=')).ToDictionary(x => x[0], x => x[1]);

            document.Import(parameters["Ext"]);
        }
    }

    public void Command_Export(IServerDocumentView argView, ref string argParameters)
    {
        var document = DXP.IServerDocumentViewHelper.GetOwnerDocument(argView) as CMPTEditor.Source_Code.CMPTServerDocument;
        if (document != null)
        {
            // Export takes nothing from the parameters; an owner of another type makes the command
            // do nothing.
            document.Export();
        }
    }
}
