using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Encapsulates document events: Saving, Open, Closing, Destructing.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        /// <summary>
        /// Full path and name of the document.
        /// </summary>
        public string DocumentName { get; set; }
    }
}
