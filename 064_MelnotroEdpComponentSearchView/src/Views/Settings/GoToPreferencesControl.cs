using System.Windows.Controls;
using System.Windows.Documents;

namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    /// <summary>
    /// The dialog footer's link to the preferences page where component types are edited.
    /// </summary>
    public class GoToPreferencesControl : TextBlock
    {
        public GoToPreferencesControl()
        {
            var link = new Hyperlink(new Run("Edit component types in Preferences"));
            link.Click += (s, e) => DXP.Utils.MessageRouterSendCommandToModule("Client:SetupPreferences", "Server=ComponentSearch|PageName=ComponentTypes", null);
            Inlines.Add(link);
        }
    }
}
