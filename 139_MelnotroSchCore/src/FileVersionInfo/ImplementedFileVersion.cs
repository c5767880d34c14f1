/*
 * Provides implemented file version text through IImplementedFileVersionInfo by delegating both
 * overloads, one taking a document type and one taking a compatibility-data predicate, to the
 * static FileVersionInfo in the HTMLReports namespace. A shared Instance is offered, though the
 * public constructor still allows creating others.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using System;

namespace Melnotro.Sch.Core.FileVersionInfo
{
    public class ImplementedFileVersion : IImplementedFileVersionInfo
    {
        public static ImplementedFileVersion Instance { get; } = new ImplementedFileVersion();

        public string ImplementedFileVersionInfo(FileVersionDocumentType documentType)
        {
            return Melnotro.Sch.HTMLReports.FileVersionInfo.FileVersionInfo.GetImplementedFileVersionInfo(documentType);
        }

        public string ImplementedFileVersionInfo(Predicate<ICompatibilityData> compatibilityDataPredicate)
        {
            return Melnotro.Sch.HTMLReports.FileVersionInfo.FileVersionInfo.GetImplementedFileVersionInfo(compatibilityDataPredicate);
        }
    }
}
