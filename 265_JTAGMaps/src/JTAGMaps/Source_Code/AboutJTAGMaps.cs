/*
 * Keeps one About page that shows the assembly's version, handing out the same form until it is
 * disposed and then building a fresh one.
 */
using System.Windows.Forms;
using DXP;

namespace JTAGMaps.Source_Code
{
    /// <summary>The About page of the preferences: the plug-in's name and version.</summary>
    public class AboutJTAGMaps : OptionsForm
    {
        private static AboutJTAGMaps instance;

        private AboutJTAGMaps()
        {
            Text = "About JTAG Maps";
            Controls.Add(new Label { Text = "JTAG Maps " + typeof(AboutJTAGMaps).Assembly.GetName().Version, Dock = DockStyle.Top });
        }

        public static AboutJTAGMaps GetInstance()
        {
            // A disposed form can't be shown again, so a closed page is rebuilt here.
            if (instance == null || instance.IsDisposed)
            {
                instance = new AboutJTAGMaps();
            }
            return instance;
        }
    }
}
