/*
 * Describes one project variant: its id, description, index, footprint-overwrite flag, a parameter
 * map and the list of per-component variations. Parameter names are matched ignoring case.
 */
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Project
{
  public class ProjectVariantData
  {
    public string UniqueId { get; }

    public string Description { get; }

    public int Index { get; }

    public bool OverwritePcbFootprint { get; }

    public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);

    public List<VariationData> Variations { get; } = new List<VariationData>();

    public ProjectVariantData(
      string uniqueId,
      string description,
      int index,
      bool overwritePcbFootprint)
    {
      this.UniqueId = uniqueId;
      this.Description = description;
      this.Index = index;
      this.OverwritePcbFootprint = overwritePcbFootprint;
    }

    public void AddParameter(string parameterName, string parameter)
    {
      // A null name is stored under the empty key, and a null or whitespace value becomes an empty
      // string. A later call with the same name in any case overwrites the earlier value; for
      // example, AddParameter("Tol", " ") stores "" under "Tol".
      this.Parameters[parameterName ?? string.Empty] = !string.IsNullOrWhiteSpace(parameter) ? parameter : string.Empty;
    }

    /// <summary>
    /// Appends without checking for duplicates, so the same variation can be added twice.
    /// </summary>
    public void AddVariation(VariationData variation) => this.Variations.Add(variation);
  }
}
