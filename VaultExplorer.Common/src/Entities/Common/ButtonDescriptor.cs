using System;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces.DynamicButtons;

namespace VaultExplorer.Common.Entities.Common
{
    /// <summary>A state of the header (vault, folder, modal) its buttons are shown for.</summary>
    public class StateDescriptor : IStateDescriptor
    {
        public IEDMS_Vault Vault { get; set; }

        public IULB_Folder Folder { get; set; }

        public bool IsModal { get; set; }
    }

    /// <summary>
    /// A plain header button: its id and caption, what a click does, and when it shows (its
    /// handler, else always). TriggerEvent tells the header the button changed.
    /// </summary>
    public class ButtonDescriptor : IButtonDescriptor
    {
        public string Id { get; set; }

        public string Caption { get; set; }

        public EventHandler ClickHandler { get; set; }

        public Func<IStateDescriptor, bool> IsVisibleHandler { get; set; }

        /// <summary>Raised when the button's caption or state changed.</summary>
        public event EventHandler Changed;

        public bool IsVisible(IStateDescriptor state) => IsVisibleHandler?.Invoke(state) ?? true;

        public void Click() => ClickHandler?.Invoke(this, EventArgs.Empty);

        public void TriggerEvent(object sender) => Changed?.Invoke(sender ?? this, EventArgs.Empty);
    }
}
