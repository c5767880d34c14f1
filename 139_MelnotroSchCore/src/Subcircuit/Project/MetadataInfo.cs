/*
 * Bundles a metadata URL, a file name and a flag marking whether the entry is a project, all fixed
 * at construction.
 */
using Newtonsoft.Json;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class MetadataInfo
  {
    public string MetadataUrl { get; }
    public string FileName { get; }
    public bool IsProject { get; }

    public MetadataInfo(string url, string fileName, bool isProject)
    {
      MetadataUrl = url;
      FileName = fileName;
      IsProject = isProject;
    }
  }
}
