/*
 * Pairs a document file name with an array of design item id strings; the constructor stores the
 * array reference as passed, without copying it.
 */
using Newtonsoft.Json;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class DocumentComponentsInfo
  {
    public string DocumentFileName { get; }
    public string[] DesignItemIds { get; }

    public DocumentComponentsInfo(string filename, string[] designItemIds)
    {
      DocumentFileName = filename;
      DesignItemIds = designItemIds;
    }
  }
}
