using System;


namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Encapsulates document imported event.
    /// </summary>
    public class DocumentImportEventArgs : EventArgs
    {
        /// <summary>
        /// the ID of the imported project
        /// </summary>
        public string ProjectID { get; set; }
    }
}
