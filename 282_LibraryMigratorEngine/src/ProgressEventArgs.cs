using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The stage the migrator's preparation has reached; a listener sets Cancel to stop it.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public string Stage { get; }
        public bool Cancel { get; set; }

        public ProgressEventArgs(string stage)
        {
            Stage = stage;
        }
    }
}
