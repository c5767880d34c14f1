/*
 * Records how one component, identified by designator and unique id, varies within a variant. It
 * holds the variation kind, an alternate part and library link, and a case-insensitive parameter
 * map.
 */
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Project
{
  public class VariationData
  {
    public string Designator { get; }

    public string UniqueId { get; }

    public TVariationKind Kind { get; }

    public string AlternatePart { get; }

    public AlternateLibraryLink AlternateLibraryLink { get; }

    public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);

    public VariationData(
      string designator,
      string uniqueId,
      TVariationKind kind,
      string alternatePart,
      AlternateLibraryLink alternateLibraryLink)
    {
      this.Designator = designator;
      this.UniqueId = uniqueId;
      this.Kind = kind;
      this.AlternatePart = alternatePart;
      this.AlternateLibraryLink = alternateLibraryLink;
    }

    public void AddParameter(string parameterName, string parameter)
    {
      // Normalises input the same way as the variant-level parameters: a null name maps to the
      // empty key, blank values become "", and names differing only in case overwrite each other.
      this.Parameters[parameterName ?? string.Empty] = !string.IsNullOrWhiteSpace(parameter) ? parameter : string.Empty;
    }
  }
}
