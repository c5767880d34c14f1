/*
 * Pairs a project GUID string with a document path, both fixed once the constructor runs.
 */
using Newtonsoft.Json;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class DocumentPathInfo
  {
    public string ProjectGuid { get; }
    public string DocumentPath { get; }

    public DocumentPathInfo(string guid, string path)
    {
      ProjectGuid = guid;
      DocumentPath = path;
    }
  }
}
