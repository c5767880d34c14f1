namespace Melnotro.Edp.PartSearch.Plugin
{
    using System;
    using DXP;

    /// <summary>
    /// This class extends standard Server Panel View ability with 
    /// Panel Creation/Destroyed notifications. It's necessary for 
    /// a wpf control being inited after its window creation.
    /// Otherwise some wpf features like layout updates will start at
    /// main thread instead of partsearch thread.
    /// After all the crash access from different threads may happen.
    /// </summary>
    public sealed class ServerPanelViewExt : ServerPanelView
    {
        public event EventHandler<PanelStateEventArgs> PanelStateChanged;
        
        private bool panelCreated;

        public ServerPanelViewExt(ServerPanelForm form, string viewName, string caption) : base(form, viewName, caption)
        {
        }
        
        /// <summary>
        /// The flag is raised only after the base has created the window, so listeners can build
        /// WPF content against it.
        /// </summary>
        public override void ParentWindowCreated()
        {
            base.ParentWindowCreated();
            PanelCreated = true;
        }
        
        /// <summary>
        /// Listeners are told before the base tears the window down, so they can still reach it.
        /// </summary>
        public override void ParentWindowDestroyed()
        {
            PanelCreated = false;
            base.ParentWindowDestroyed();
        }

        public bool PanelCreated
        {
            get
            {
                return panelCreated;
            }

            // Raises the event only on an actual change, so repeated create or destroy calls do
            // not notify twice.
            private set
            {
                if (panelCreated != value)
                {
                    panelCreated = value;
                    OnPanelStateChanged(panelCreated);
                }
            }
        }

        private void OnPanelStateChanged(bool state)
        {
            PanelStateChanged?.Invoke(this, new PanelStateEventArgs(state));
        }
    }

    public class PanelStateEventArgs : EventArgs
    {
        public PanelStateEventArgs(bool state)
        {
            State = state;
        }

        public bool State { get; }
    }
}
