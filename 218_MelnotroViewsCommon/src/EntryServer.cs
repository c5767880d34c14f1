/*
 * Server-level panel registry: Init hands the client and server module to the subclass's DoInit,
 * where the subclass calls RegisterPanel to wrap each WPF control in a server panel form and view
 * that is appended to the inherited panel list.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.Views.Common
{
    public abstract class EntryServer : EntryBase<RT_ClientServerInterface.IServerView>, RT_ClientServerInterface.IServerViewRegistry
    {
        public void Init(
            [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IClient client,
            [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerModule server)
        {
            this.DoInit(client, server);
        }

        protected abstract void DoInit(RT_ClientServerInterface.IClient client, RT_ClientServerInterface.IServerModule server);

        protected void RegisterPanel(UserControl control, string name, string caption)
        {
            // The name and caption pass unchanged to the view.
            WpfServerView  wpfView = new WpfServerView(new WpfServerPanelForm(control), name, caption);
            this.RegisterPanel(wpfView);
        }
    }
}
