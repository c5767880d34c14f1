/*
 * Identifies a PDB by GUID, age and name, with an emptiness check.
 */
using System;

namespace Melnotro.Performance;

public interface IPdbInfo {
    Guid PdbGuid { get; set; }
    int PdbAge { get; set; }
    string? PdbName { get; set; }

    bool IsEmpty { get; }

    bool IsEqualTo (IPdbInfo other);
}
