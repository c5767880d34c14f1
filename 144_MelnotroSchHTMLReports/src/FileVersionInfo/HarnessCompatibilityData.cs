/*
 * Compatibility entry that also carries a HarnessProperty, set once in the constructor. All other
 * values go unchanged to the CompatibilityData base constructor, and the property is exposed
 * through IHarnessCompatibilityData.
 */
using System;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public class HarnessCompatibilitydata : CompatibilityData, IHarnessCompatibilityData
    {
        public HarnessCompatibilitydata(Guid guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, CompatibilityType compatibilityType, string message, HarnessProperty property) : base(guid, documentType, minorVersion, releaseVersion, compatibilityType, message)
        {
            HarnessProperty = property;
        }

        public HarnessProperty HarnessProperty { get; }
    }
}
