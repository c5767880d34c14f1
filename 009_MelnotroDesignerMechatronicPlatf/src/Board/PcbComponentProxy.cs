using Melnotro.Geometry;
using Melnotro.Designer.Mechatronic.Contracts;
using PCB = global::Melnotro.Designer.PCB;

namespace Melnotro.Designer.Mechatronic.Platform.Board
{
  public class PcbComponentProxy : IComponentProxy
  {
    readonly PCB.IPCB_Component instance;

    /// <summary>
    /// Wraps without a null check; a null component yields a proxy whose Instance is null.
    /// </summary>
    public static IComponentProxy FromInstance(PCB.IPCB_Component component) => new PcbComponentProxy(component);

    private PcbComponentProxy(PCB.IPCB_Component component)
    {
      instance = component;
    }

    public object Instance => instance;

    /// <summary>
    /// Always empty and always true below, whatever the component holds.
    /// </summary>
    public string GetDisplayName() => string.Empty;

    public bool GetIsUses3dModelFromAdLibrary()
    {
      return true;
    }
  }
}
