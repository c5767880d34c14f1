/*
 * Hosts an embedded WinForms web browser that shows a provider's sign-in page and reports every
 * completed navigation to a callback set by the caller. Before the first instance is created, the
 * static constructor writes a per-user registry value so the browser control runs in a newer
 * rendering mode for this executable. Callers set OnNavigated and call Navigate, and each later
 * Navigated event passes the form and the new address to that callback.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SelsaRix.OAuthForm
{
    public partial class BrowserForm : Form
    {
        /// <summary>
        /// Receives this form and the loaded address after each navigation; while it is null,
        /// navigations are ignored.
        /// </summary>
        public Action<BrowserForm, Uri> OnNavigated;

        /// <summary>
        /// Set IE Emulation mode
        /// </summary>
        public static void SetIEEmulationMode(string appName, int emulationMode = 11001)
        {
            RegistryKey registryKey = null;
            try
            {
                // Tries the per-user emulation key first and falls back to the Wow6432Node path,
                // opening either one writable; if neither exists, nothing is written.
                registryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
                    true) ??
                              Registry.CurrentUser.OpenSubKey(
                                  @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", true);
                if (registryKey == null)
                    return;

                var value = 0;
                var registryValue = registryKey.GetValue(appName);
                if (registryValue != null)
                {
                    // A stored value that fails to parse stays 0, so it counts as lower than any
                    // requested mode and gets overwritten.
                    int.TryParse(registryValue.ToString(), out value);
                }

                // Never lowers an existing setting: a stored 11001 or higher, checked against the
                // default request of 11001, returns without writing.
                if (value >= emulationMode)
                {
                    return;
                }

                registryKey.SetValue(appName, emulationMode, RegistryValueKind.DWord);
            }
            finally
            {
                if (registryKey != null)
                    registryKey.Close();
            }
        }

        static BrowserForm()
        {
            // Keyed by the running process name plus ".exe", which is how the emulation key names
            // an application; this runs once per process, before any form exists.
            SetIEEmulationMode(Process.GetCurrentProcess().ProcessName + ".exe");
        }

        public BrowserForm()
        {
            InitializeComponent();
        }

        public void Navigate(string urlString)
        {
            webBrowser.Navigate(urlString);
        }

        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (OnNavigated != null)
                OnNavigated(this, e.Url);
        }
    }
}
