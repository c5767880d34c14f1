/*
 * Holds a harness connector's type, lock flag and entry names, and matches names
 * case-insensitively. When a new spelling differs from a stored one only by case, it replaces the
 * stored one only if it sorts ordinally higher, so repeated updates settle on a single spelling.
 * EntriesUnwind is not filled here, and IsUnwind only reports whether it holds any arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Data.Project.Harness
{
  public class HarnessConnectorDef
  {
    public string HarnessType { get; private set; }

    public bool IsLocked { get; }

    public List<string> Entries { get; } = new List<string>();

    public List<HarnessEntryDef[]> EntriesUnwind { get; } = new List<HarnessEntryDef[]>();

    public HarnessConnectorDef(string harnessType, bool isLocked)
    {
      this.HarnessType = harnessType;
      this.IsLocked = isLocked;
    }

    public static HarnessConnectorDef CloneWithoutEntriesUnwind(
      HarnessConnectorDef originalHarnessConnectorDef)
    {
      // The clone gets a new Entries list holding the same strings, so later adds or removals on
      // either object do not affect the other. EntriesUnwind starts empty on the clone.
      HarnessConnectorDef harnessConnectorDef = new HarnessConnectorDef(originalHarnessConnectorDef.HarnessType, originalHarnessConnectorDef.IsLocked);
      harnessConnectorDef.Entries.AddRange((IEnumerable<string>) originalHarnessConnectorDef.Entries);
      return harnessConnectorDef;
    }

    /// <summary>
    /// Returns true only when the new type equals the current one ignoring case and is ordinally
    /// greater. For example, with the current "BUS", the call with "Bus" succeeds because 'u' (117)
    /// is greater than 'U' (85). An identical string or a different name returns false and changes
    /// nothing.
    /// </summary>
    public bool TryUpdateType(string harnessType)
    {
      if (!harnessType.Equals(this.HarnessType, StringComparison.OrdinalIgnoreCase) || string.CompareOrdinal(harnessType, this.HarnessType) <= 0)
        return false;
      this.HarnessType = harnessType;
      return true;
    }

    public void AddEntry(string harnessEntry)
    {
      // Empty names are dropped. A name that matches a stored one ignoring case is also dropped,
      // so AddEntry never creates case-variant duplicates.
      if (harnessEntry.Length == 0 || this.Entries.Contains<string>(harnessEntry, (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase))
        return;
      this.Entries.Add(harnessEntry);
    }

    public bool ContainsEntry(string harnessEntry)
    {
      return this.Entries.Contains<string>(harnessEntry, (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// An exact match leaves the list as it is. A case-only match is replaced when the new spelling
    /// is ordinally higher, e.g. "clk" replaces "CLK" because 'c' (99) is greater than 'C' (67).
    /// </summary>
    public void TryUpdateEntry(string harnessEntry)
    {
      if (this.Entries.Contains<string>(harnessEntry, (IEqualityComparer<string>) StringComparer.Ordinal))
        return;
      int index = this.Entries.FindIndex((Predicate<string>) (entry => entry.Equals(harnessEntry, StringComparison.OrdinalIgnoreCase)));
      if (index == -1)
        return;
      string str = this.Entries[index];
      if (string.CompareOrdinal(harnessEntry, str) <= 0)
        return;
      // Remove followed by Add moves the updated entry to the end of the list, so entry order can
      // change here.
      this.Entries.Remove(str);
      this.Entries.Add(harnessEntry);
    }

    public bool IsUnwind() => this.EntriesUnwind.Count > 0;
  }
}
