/*
 * Provides the COM-visible entry point the client calls to create the ActiveBOM server module.
 * Before the module is constructed, shared WPF resources from two assemblies are merged into the
 * theme manager, so they are available when the module's views load.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;
using Melnotro.ActiveBOM.Server;
using Melnotro.Controls.Wpf.Themes;
using System.Windows;
using Melnotro.BOM.Common.UI.ViewModel.Localization;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Melnotro.BOM.Service;
using Melnotro.BOM.Common.UI.ViewModel.Services;
using Melnotro.BOM.Common.UI.Properties;
using Melnotro.BOM.Common.UI.Views.Services;

namespace CSharpPlugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            ThemeManager.MergedDictionary(BuildDictionaryByAssembly());

            return new ActiveBomServerModule(client);
        }

        private static ResourceDictionary BuildDictionaryByAssembly()
        {
            // Returns an otherwise empty dictionary whose only content is the two assembly
            // dictionaries, loaded by component path.
            return new ResourceDictionary()
            {
                MergedDictionaries =
                {
                    ThemeManager.GetAssemblyDictionary("/Melnotro.Controls.Wpf;component/Resources/Common.xaml"),
                    ThemeManager.GetAssemblyDictionary("/Melnotro.Designer.SystemDesign;component/Resources/Resources.xaml")
                }
            };
        }
    }
}
