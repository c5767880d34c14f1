using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts.Repository
{
    /// <summary>
    /// A message of the automatic tests' channel: its items (the first holds the test request).
    /// </summary>
    public class AutoTestCommonMessageEventArgs : EventArgs
    {
        public List<string> Items { get; set; } = new List<string>();
    }
}
