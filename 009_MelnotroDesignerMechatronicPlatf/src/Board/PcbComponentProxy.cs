/*
 * Wraps a PCB component behind IComponentProxy through the FromInstance factory. Instance exposes
 * the wrapped component, the display name is empty, and GetIsUses3dModelFromAdLibrary always
 * returns true.
 */
using Melnotro.Geometry;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform.Board
{
  public class PcbComponentProxy : IComponentProxy
  {
    readonly RT_PCB.IPCB_Component instance;

    public static IComponentProxy FromInstance(RT_PCB.IPCB_Component component) => new PcbComponentProxy(component);

    private PcbComponentProxy(RT_PCB.IPCB_Component component)
    {
      instance = component;
    }

    public object Instance => instance;

    public string GetDisplayName() => string.Empty;

    public bool GetIsUses3dModelFromAdLibrary()
    {
      return true;
    }
  }
}
