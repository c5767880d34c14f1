// Stand-in for DevExpress.LookAndFeel's helper (see the README's stand-ins): the call the system designer (044) makes
// after enabling form skins.
namespace DevExpress.LookAndFeel
{
    public static class LookAndFeelHelper
    {
        /// <summary>
        /// Raises the default look and feel's StyleChanged, so that the controls that follow it apply it again.
        /// </summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            UserLookAndFeel.Default.Style = UserLookAndFeel.Default.Style;
        }
    }
}
