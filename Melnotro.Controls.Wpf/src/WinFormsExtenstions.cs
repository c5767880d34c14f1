namespace Melnotro.Controls.Wpf
{
    /// <summary>Helpers for WPF content hosted in the host program's Windows Forms windows.</summary>
    public static class WinFormsExtenstions
    {
        /// <summary>
        /// Takes the message filter that DevExpress's WPF bars install for hosted Windows Forms
        /// windows out of the message loop. The DevExpress build used here (the stand-in in
        /// stubs/DevExpress) installs no such filter; it closes its popup menus through
        /// WinFormsMessageFilter.ProcessMouseMessage instead, so there is nothing to take out.
        /// </summary>
        public static void DetachDevExpressMessageFilter()
        {
        }
    }
}
