/*
 * Extension and static methods that forward per-primitive and global lock requests to a lock
 * helper, which is obtained lazily from the entry point.
 */
using System;
using Datalib;
using Basic;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;
using System.Runtime.CompilerServices;

namespace Melnotro.Pcb.DataModel.Common;

internal static class RT_Multithread
{
  internal static void Lock(this Primitive prim)
  {
    // Lock and Unlock both hand the helper the native wrapper of the primitive's implementation.
    LockHelperLazy.Value.Lock(prim.implementation.GetOrCreateNativeWrapper());
  }

  internal static void Unlock(this Primitive prim)
  {
    LockHelperLazy.Value.Unlock(prim.implementation.GetOrCreateNativeWrapper());
  }

  public static void GLock()
  {
    LockHelperLazy.Value.GLock();
  }

  public static void GUnlock()
  {
    LockHelperLazy.Value.GUnlock();
  }

  private static readonly Lazy<DatamodelCompatibility_intf.ILockHelper> LockHelperLazy = new(() => EntryPoint.Instance.GetTools().LockHelperTools(), true);
}
