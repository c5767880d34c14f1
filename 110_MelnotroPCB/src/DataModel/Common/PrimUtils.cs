/*
 * Decides whether two primitives belong to the same logical net by comparing the net objects they
 * report by reference.
 */
using Datalib;
using Basic;
using RT_PCB;
using xPCBTypes;
using xPCBTypes_v2;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
  public static class PrimUtils
  {
    #region C# helper methods (PrimUtils nested static class)

    public static bool SameLogicalNet(Primitive prim1, Primitive prim2)
    {
      // A null on either side yields false.
      if (prim1 is null || prim2 is null)
      {
        return false;
      }
#pragma warning disable IDE0041 // Use 'is null' check
      // The same primitive passed twice returns true without asking for nets.
      if (prim1 == prim2)  // trivial case
#pragma warning restore IDE0041 // Use 'is null' check
      {
        return true;
      }
      return ReferenceEquals(prim1.GetLogicalNet(), prim2.GetLogicalNet());
    }

    #endregion
  }
}
