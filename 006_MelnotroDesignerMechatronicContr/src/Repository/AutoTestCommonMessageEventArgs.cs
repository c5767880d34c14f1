using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts.Repository
{
    /// <summary>
    /// A message of the automatic tests' channel: its id (named as the remote side names it, as
    /// the client's SendMessage sends it) and its items (the first holds the test request).
    /// </summary>
    public class AutoTestCommonMessageEventArgs : EventArgs
    {
        public string Id { get; set; }

        public List<string> Items { get; set; } = new List<string>();
    }
}
