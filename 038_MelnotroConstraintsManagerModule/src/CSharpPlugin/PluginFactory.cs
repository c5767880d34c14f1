/*
 * Acts as the COM entry point that merges the UI assembly's resource dictionary into the theme
 * manager, then creates the module bound to the given client.
 */
using System.Windows;
using System.Runtime.InteropServices;
using System.Reflection;

namespace CSharpPlugin
{
    /// <summary>
    /// With no class interface generated, COM callers reach this class only through IPluginFactory.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(RT_ClientServerInterface.IClient client)
        {
            // Merging runs before the module is constructed, and again on every call.
            Melnotro.Controls.Wpf.Themes.ThemeManager.MergedDictionary(BuildDictionaryByAssembly());
            return new Melnotro.ConstraintsManager.Module.ConstraintsManagerDxpModule(client);
        }

        private ResourceDictionary BuildDictionaryByAssembly()
        {
            return new ResourceDictionary()
            {
                MergedDictionaries =
                {
                    Melnotro.Controls.Wpf.Themes.ThemeManager.GetAssemblyDictionary("/Melnotro.ConstraintsManager.UI;component/Resources/Resources.xaml")
                }
            };
        }
    }
}
