/*
 * Init registers one DialogService in the default DevExpress service container and merges this
 * assembly's Resources.xaml dictionary into the theme resources through ThemeManager.
 */
using DevExpress.Mvvm;

using Melnotro.Controls.Wpf.Themes;

using Melnotro.Edp.PartSearch.Views.Dialogs;

namespace Melnotro.Edp.PartSearch.Views
{
    public static class PartSearchViewInitialization
    {
        public static void Init()
        {
            ServiceContainer.Default.RegisterService(new DialogService());
            ThemeManager.MergedDictionary(ThemeManager.GetAssemblyDictionary(@"/Melnotro.Edp.PartSearch.Views;component/Resources.xaml"));
        }
    }
}
