using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.UI.Models.SplitEntries;

/// <summary>
/// A module entry as the split-entries dialog lists it: its name, the name of the entry it is
/// mated with and its parts (or pins), which the dialog ticks to split off.
/// </summary>
public class ModuleEntryModel
{
    public string EntryName { get; set; }

    public string MatedEntryName { get; set; }

    public IEnumerable<ModuleEntryComponent> Components { get; set; }
}
