/*
 * Shows the configuration dialog and reports whether the user confirmed it. Visual styles and text
 * rendering are set up once, before the first dialog; the text rendering call throws
 * InvalidOperationException if windows already exist, and that exception is ignored.
 */
using System;
using System.Windows.Forms;

namespace GOSTBOM2.Config
{
    public static class ConfigurationService
    {
        private static bool isInitialized = false;

        public static bool ShowConfigurationUi(Configuration configuration, out Configuration configurationResult)
        {
            if (!isInitialized) {
                Application.EnableVisualStyles();
                try {
                    Application.SetCompatibleTextRenderingDefault(false);
                }
                catch (InvalidOperationException) { }
                isInitialized = true;
            }
            SelectConfCheck dialogForm = new(configuration);
            dialogForm.ShowDialog();
            // Set from the dialog even when it was cancelled; only the return value tells the two
            // outcomes apart.
            configurationResult = dialogForm.Configuration;
            return dialogForm.DialogResultat == DialogResult.OK;
        }
    }
}
