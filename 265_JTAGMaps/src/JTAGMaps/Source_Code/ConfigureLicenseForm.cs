using System.Windows.Forms;
using CSharpPlugin;
using DXP;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// The License page of the preferences: the licence server or file the libraries are given.
    /// The host applies the page through GetStateControls, which stores the edited configuration as
    /// the module's and hands it on.
    /// </summary>
    public class ConfigureLicenseForm : OptionsForm
    {
        private static ConfigureLicenseForm instance;
        private readonly TextBox licenseSource = new TextBox { Dock = DockStyle.Top };
        private LicenseConfiguration configuration;
        private JTAGMapsServerModule module;

        private ConfigureLicenseForm()
        {
            Text = "JTAG Maps License";
            Controls.Add(licenseSource);
            Controls.Add(new Label { Text = "License server (port@host) or license file:", Dock = DockStyle.Top });
        }

        public static ConfigureLicenseForm GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new ConfigureLicenseForm();
            }
            return instance;
        }

        public void InitializeDialog(LicenseConfiguration config, JTAGMapsServerModule serverModule)
        {
            configuration = config;
            module = serverModule;
            SetStateControls();
        }

        public override void SetStateControls()
        {
            licenseSource.Text = configuration?.LicenseSource ?? string.Empty;
        }

        public override void GetStateControls()
        {
            if (configuration == null)
            {
                return;
            }
            configuration.LicenseSource = licenseSource.Text.Trim();
            configuration.Save();
            configuration.SetEnvironmentVariables();
            module.CurrentLicenseConfiguration = configuration;
        }
    }
}
