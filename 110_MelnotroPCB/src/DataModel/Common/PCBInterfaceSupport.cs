/*
 * Tests whether a contained object converts to interface IType, handing the converted reference
 * out through intf and returning true when it is non-null.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Common;

internal static class PCBInterfaceSupport
{
  public static bool ObjectSupports<IType>(ContainedObject primitive, out IType intf) where IType : class
  {
    intf = Wrappers.Common.Utils.ConvertManagedObjectToIPCB<IType>(primitive);
    return intf != null;
  }
}
