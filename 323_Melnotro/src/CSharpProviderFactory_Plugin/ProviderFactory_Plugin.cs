/*
 * Entry point the host calls to get the SVN provider. It stores the client in GlobalVars.Client
 * and sets up control styling from the current UI theme, or from defaults when no theme is
 * reported. It then returns a new SVNProvider.
 */
using System.Runtime.InteropServices;
using DXP;


namespace CSharpProviderFactory_Plugin

{
    [ClassInterface(ClassInterfaceType.None)]
    public class ProviderFactory_Plugin : IProviderFactory_Plugin {
        public object InvokeProviderFactory(IClient client) {

            GlobalVars.Client = client;
            var currentUITheme = IUIThemeManagerHelper.CurrentUITheme(client as IUIThemeManager);
            if (currentUITheme != null) {
                Melnotro.Controls.Style.Init(currentUITheme.GetHRID(), currentUITheme.GetAttributeDictionary());
            } else {
                Melnotro.Controls.Style.Init();
            }

            return new Melnotro.Vcs.SVN.Unicode.SVNProvider();
        }
    }
}
