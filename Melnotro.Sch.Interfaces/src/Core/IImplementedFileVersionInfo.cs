using System;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;

namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// The file version information that a saved document records: that of all compatibility notes
    /// of a document type, or of the notes a predicate chooses.
    /// </summary>
    public interface IImplementedFileVersionInfo
    {
        string ImplementedFileVersionInfo(FileVersionDocumentType documentType);

        string ImplementedFileVersionInfo(Predicate<ICompatibilityData> compatibilityDataPredicate);
    }
}
