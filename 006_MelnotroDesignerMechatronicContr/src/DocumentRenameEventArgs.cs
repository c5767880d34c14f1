using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Represents the document event when its name is changed.
    /// </summary>
    public class DocumentRenameEventArgs : EventArgs
    {

        /// <summary>
        /// Gets or sets the previous (old) name of the document.
        /// </summary>
        public string OldName { get; set; }

        /// <summary>
        /// Gets or sets the new name of the document.
        /// </summary>
        public string NewName { get; set; }
    }
}
