/*
 * Adapts the PCB 3D-changed callback interface to a delegate, so callers react with a lambda.
 */
using Melnotro.Edp.Classes.Util;
using System;
using RT_PCB;

namespace Melnotro.Edp.UI.Controls
{
  internal class PcbComponentPainter3DChangedHandler : RT_PCB.IPCB_ComponentPainter3DChangedHandler
  {
    private readonly Action<bool> on3DChanged;

    internal PcbComponentPainter3DChangedHandler(Action<bool> on3DChanged)
    {
      // Rejecting null here means the handler never needs to check.
      this.on3DChanged = on3DChanged ?? throw new ArgumentNullException(nameof(on3DChanged));
    }

    public void Handle3DChangedEvent(bool argValue)
    {
      on3DChanged.Invoke(argValue);
    }
  }
}
