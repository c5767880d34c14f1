/*
 * Groups a fixed description with a settable, nullable project name and a document list that
 * starts empty and is filled through the Documents property.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class ProjectInfo
  {
    public string? ProjectName { get; set; }
    public string Description { get; }
    public IList<DocumentRecord> Documents { get; }

    public ProjectInfo(string description)
    {
      Documents = new List<DocumentRecord>();
      Description = description;
    }
  }
}
