using System;
using Rt_EDesignData;

namespace VaultExplorer.Common.Entities.SDK
{
    /// <summary>
    /// An entry of the explorer's own in the host's items popup: its caption, and its click handed to
    /// the handler (the entry as sender).
    /// </summary>
    public class MenuItemAdapter : IEDesignData_PopupMenuItem
    {
        private readonly string caption;
        private readonly EventHandler handler;

        public MenuItemAdapter(string caption, EventHandler handler)
        {
            this.caption = caption;
            this.handler = handler;
        }

        public string GetCaption() => caption;

        public void Click() => handler?.Invoke(this, EventArgs.Empty);
    }
}
