/*
 * Static hooks that take a contained object, treat it as a primitive and show or hide the
 * connection lines or jumpers of its net.
 */
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common;

// non-wrapper class, we don't want to expose these in the wrapper directly
internal static class NeTPrimitiveCallHelper
{
  internal static void Call_HidePrimitivesNetConnects(ContainedObject p)
  {
    // Objects with no net are skipped, so only primitives that sit on a net reach HideNetConnects.
    if (((Primitive)p).vNet != null)
    {
      ((Wrappers.Net)p).HideNetConnects();
    }
  }

  internal static void Call_HidePrimitivesNetJumpers(ContainedObject p)
  {
    ((Wrappers.Net)p).HideNetJumpers();
  }

  internal static void Call_ShowPrimitivesNetConnects(ContainedObject p)
  {
    if (((Primitive)p).vNet != null)
    {
      ((Wrappers.Net)p).ShowNetConnects();
    }
  }

  internal static void Call_ShowPrimitivesNetJumpers(ContainedObject p)
  {
    if (((Primitive)p).vNet != null)
    {
      ((Wrappers.Net)p).ShowNetJumpers();
    }
  }
}
