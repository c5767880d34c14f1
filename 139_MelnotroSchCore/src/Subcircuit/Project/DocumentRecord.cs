/*
 * Describes one document by name and metadata URL. LocalPath is null until something assigns it,
 * and Items starts as an empty list that callers fill.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class DocumentRecord
  {
    public string DocumentName { get; }
    public string MetadataUrl { get; }
    public string? LocalPath { get; set; }
    public List<string> Items { get; }

    public DocumentRecord(string name, string url)
    {
      DocumentName = name;
      MetadataUrl = url;
      Items = new List<string>();
    }
  }
}
