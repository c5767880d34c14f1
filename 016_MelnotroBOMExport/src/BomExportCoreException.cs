/*
 * Defines the exceptions the export code raises. All of them derive from BomExportException, so a
 * single catch of that type covers every case; the subclasses differ only in the message they pass
 * to the base.
 */
using System;


namespace Melnotro.BOM.Export
{
    public class BomExportException : Exception
    {
        /// <summary>
        /// innerException defaults to null, so a caller can raise this without a wrapped cause.
        /// </summary>
        public BomExportException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class FileLockedCannotWriteException : BomExportException
    {
        public FileLockedCannotWriteException()
            : base("File is opened by some application, and cannot be overwritten.")
        {
        }
        public FileLockedCannotWriteException(string fileName)
            : base($"File {fileName} is opened by some application, and cannot be overwritten.")
        {
        }
    }

    [Serializable]
    public class ExcelNotFoundException : BomExportException
    {
        public ExcelNotFoundException()
            : base("Microsoft Excel is not found on your computer, or not properly installed. Please install Excel, or repair existing installation.")
        {
        }
    }

    [Serializable]
    public class ExcelNotSupportedException : BomExportException
    {
        /// <summary>
        /// The caller supplies the whole message, and no default text is added.
        /// </summary>
        public ExcelNotSupportedException(string msg) : base(msg) { }
    }
}
