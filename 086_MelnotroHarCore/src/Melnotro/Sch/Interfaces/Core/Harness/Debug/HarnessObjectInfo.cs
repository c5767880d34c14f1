/*
 * Builds a tree of captioned nodes for debug display of harness objects; children are appended in
 * call order through AddSubNode.
 */
using System.Collections.Generic;

using Melnotro.Sch.Interfaces.Debug;

namespace Melnotro.Sch.Interfaces.Core.Harness.Debug
{
  public class HarnessObjectInfo : IHarnessObjectInfo
  {
    public string Caption { get; }
    public IHarnessObject Obj { get; }
    public IEnumerable<IHarnessObjectInfo> SubNodes => subNodes;

    private readonly List<HarnessObjectInfo> subNodes = new List<HarnessObjectInfo>();
    /// <summary>
    /// The object is optional, so a node may be only a caption that groups its sub nodes.
    /// </summary>
    public HarnessObjectInfo(string caption, IHarnessObject harnessObject = null)
    {
      Caption = caption;
      Obj = harnessObject;
    }

    public void AddSubNode(HarnessObjectInfo subNode)
    {
      subNodes.Add(subNode);
    }
  }
}
