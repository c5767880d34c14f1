/*
 * Shows the configuration dialog for an output job's settings and returns whether it was accepted.
 * BOM violations output gets its own generator. Other output types build a BOM output generator
 * from the stored settings while a loading dialog is shown, and write the edited configuration
 * back into the settings on OK. They can also ask the ActiveBOM module to update an embedded view
 * with the chosen file name.
 */
namespace Melnotro.BOM.Output.OutputJob;

using System;
using System.Runtime.InteropServices;
using BOM.ViolationsReport;
using DXP;
using Controls.Wpf.Dialogs;

/// <summary>
/// Exposed to COM with a late-bound dispatch interface, so COM callers can create the class and
/// call Show.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public sealed class OutputSettingsDialog
{
    public bool Show(OutputSettings settings)
    {
        if (string.Equals(settings.OutputType, "BOM_Violations", StringComparison.OrdinalIgnoreCase))
        {
            using var generator = new BomViolationsOutputGenerator(new OutputConfiguration(settings, null));
            return generator.ShowConfigurationDialog();
        }
        else
        {
            BomOutputGenerator? generator = null;
            try
            {
                // The finally block hides the loading dialog even if building the configuration or
                // the generator throws.
                DialogService.ShowLoadingProgressDialog("Loading...", string.Empty, 0);
                var configuration = new OutputConfiguration(settings, null);
                switch (configuration.OutputType)
                {
                    case BomOutputType.Bom:
                        generator = new BomOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                        break;
                    case BomOutputType.BomCompare:
                        generator = new BomCompareOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                        break;
                    // SmartBom uses the same generator class as Bom.
                    case BomOutputType.SmartBom:
                        generator = new BomOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                        break;
                }
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }

            bool isOk;
            bool viewEmbedded;
            string? filename;
            using (generator)
            {
                isOk = generator.ShowConfigurationDialog(out viewEmbedded, out filename);

                // The settings are overwritten only when the dialog returns true.
                if (isOk)
                    generator.Configuration.AsExportable<IParameterList>().ExportTo(settings.Settings);
            }

            if (viewEmbedded)
            {
                var param = string.Empty;
                // The file name is packed into a parameter string under the Filename key and
                // passed as the command's argument.
                Utils.SetParamterValue(ref param, "Filename", filename);
                Utils.MessageRouterSendCommandToModule("ActiveBOM:UpdateActiveBomView", ref param, null);
            }

            return isOk;
        }
    }
}
