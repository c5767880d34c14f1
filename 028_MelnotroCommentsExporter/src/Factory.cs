/*
 * Exposed to COM; builds a new settings, renderer-settings or page-renderer object on each call
 * and opens a modal dialog for editing export settings.
 */
using Melnotro.Comments.Exporter.UI;
using Melnotro.Comments.Exporter.UI.ViewModels;
using Rt_Comments.Interfaces;
using RT_Outputs;
using System.Runtime.InteropServices;
using System.Windows;

namespace Melnotro.Comments.Exporter;

/// <summary>
/// Factory class
/// </summary>
[ComVisible(true)]
public class Factory : IExportCommentsFactory
{
    public IExportCommentsSettings CreateExportCommentsSettings()
    {
        return new ExportCommentsSettings();
    }

    public IExportCommentsPageRenderer CreatePageRenderer(string argDocumentPath,
        IExportCommentsSettings argCommentsSettings, IExportCommentsRendererSettings argRendererSettings)
    {
        // The renderer stores these arguments and passes them on at each Refresh.
        return new ExportCommentsPageRenderer(argDocumentPath, argCommentsSettings, argRendererSettings);
    }

    public IExportCommentsRendererSettings CreateRendererSettings()
    {
        return new ExportCommentsRendererSettings();
    }

    public bool EditSettings(IExportCommentsSettings argSettings, string argManagerdProjectGUID, string argVaultGUID, IOutputGenerator argOutputGenerator)
    {
        var dialog = new ExportSettingsDialogView(new ExportSettingsDialogViewModel(
            argSettings, argManagerdProjectGUID, argVaultGUID, argOutputGenerator));

        dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        // Blocks until the modal dialog closes; a null dialog result counts as false, so only an
        // explicit true is returned as true.
        var result = dialog.ShowDialog();

        return result.GetValueOrDefault();
    }
}
