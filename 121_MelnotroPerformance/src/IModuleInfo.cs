/*
 * Declares a loaded module's base address, load path and size, together with its PDB records and a
 * filter for the valid ones.
 */
using System.Collections.Generic;

namespace Melnotro.Performance;

public interface IModuleInfo {
    long ModuleBase { get; set; }
    string? LoadPath { get; set; }
    long Size { get; set; }
    IList<IPdbInfo> PdbInfo { get; }

    bool ValidPdbExists ();
    IEnumerable<IPdbInfo> ValidPdbInfo { get; }

    bool IsEqualTo (IModuleInfo other);
}
