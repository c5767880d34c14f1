/*
 * Describes one server or workspace entry by display name, identifier, URL, kind and an enabled
 * flag that raises OnEnabledChanged when it changes. The URL stays settable so that a later lookup
 * can replace it after construction.
 */
using System;

namespace VaultExplorer.ServerConnection.Datalayer.Data
{
    public enum ServerType
    {
        Cloud,
        Afs,
        Custom
    }

    public class ServerInfo
    {
        private bool enabled;

        public event EventHandler OnEnabledChanged;

        public ServerInfo(string name, string id, string url, ServerType type, bool enabled = true)
        {
            Name = name;
            Id = id;
            Url = url;
            Type = type;
            Enabled = enabled;
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                // Setting the current value returns early, so subscribers see only real
                // transitions.
                if (enabled == value) return;
                enabled = value;
                OnEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Id { get; }

        public string Url { get; set; }

        public string Name { get; }

        public ServerType Type { get; }
    }
}
