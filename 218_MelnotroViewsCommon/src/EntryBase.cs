/*
 * Generic base that keeps registered panels in registration order for callers to count and fetch
 * by index, and ensures a WPF Application object exists before any panel is built.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

using RT_ClientServerInterface;
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.Views.Common
{
    public abstract class EntryBase<T>
    {
        private readonly IList<T> panels = new List<T>();

        public EntryBase()
        {
            // Outside a WPF host no Application exists; explicit shutdown mode keeps closing
            // windows from ending the new instance.
            if (Application.Current == null)
            {
                Application __app = new Application();
                __app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }
        }

        public int Count()
        {
            return this.panels.Count;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public T Get(int argIndex)
        {
            // The index must lie in 0 to Count()-1, otherwise the list indexer throws.
            return this.panels[argIndex];
        }

        protected void RegisterPanel(T panel)
        {
            this.panels.Add(panel);
        }
    }
}
