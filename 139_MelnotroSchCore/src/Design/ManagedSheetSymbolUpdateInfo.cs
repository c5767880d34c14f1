/*
 * An immutable pair of a revision GUID string and a list of schematic names. The constructor sets
 * both once and stores the list reference as it was passed.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design;


public class ManagedSheetSymbolUpdateInfo
{
    public string             RevisionGuid     { get; }
    public IReadOnlyList<string> SchematicsNames { get; }

    public ManagedSheetSymbolUpdateInfo(string revisionGuid, IReadOnlyList<string> schematicsNames)
    {
        RevisionGuid     = revisionGuid;
        SchematicsNames = schematicsNames;
    }
}
