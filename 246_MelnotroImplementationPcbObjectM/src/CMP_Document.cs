using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel
{
    /// <summary>
    /// Document
    /// </summary>
    internal class CMP_Document : ICMP_Document
    {
        /// <summary>
        /// Path to the document on disk
        /// </summary>
        public string SourcePath { get; set;}
        #region IDocument Members
        #region IAPIDocumentSF Members
        /// <summary>
        /// Returns document's kind
        /// </summary>
        /// <returns>Document's kind</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentKind()
        {
            // Goes through the virtual property, so subclasses such as the PCB document report
            // their own kind.
            return this.DocumentKind;
        }
        public virtual string DocumentKind
        {
            // Base value for documents whose subclass does not override the kind.
            get { return "Unknown"; }
        }
        /// <summary>
        /// Returns document's source path
        /// </summary>
        /// <returns>Document's source path</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetSourcePath()
        {
            return this.SourcePath;
        }
        /// <summary>
        /// Sets Document's source path
        /// </summary>
        /// <param name="argValue">Document's source path</param>
        public void SetSourcePath([MarshalAs(UnmanagedType.BStr)]string argValue)
        {
            // Stored as given; null or empty is accepted, and nothing checks that the path exists.
            this.SourcePath = argValue;
        }
        #endregion
        #endregion //IDocument Members
    }

}
