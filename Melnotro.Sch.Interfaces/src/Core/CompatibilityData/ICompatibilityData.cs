using System;
using Melnotro.Edp.Interfaces.SchematicInterfaces;

namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// One compatibility note of a file format: the document type it concerns and its GUID, which
    /// the documents test to tell which notes apply to them.
    /// </summary>
    public interface ICompatibilityData
    {
        Guid Guid { get; }

        FileVersionDocumentType DocumentType { get; }
    }
}
