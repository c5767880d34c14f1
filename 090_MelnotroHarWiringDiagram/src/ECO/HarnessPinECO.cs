/*
 * Wiring-diagram handler for pin change orders; it passes document, robot manager and message sink
 * to HarnessPinECOBase and adds no behavior of its own.
 */
using System;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using SCHInterfaces;
using Melnotro.Har.Base.ECO;


#nullable enable

namespace Melnotro.Har.WiringDiagram.ECO
{
  public sealed class HarnessPinECO : HarnessPinECOBase
  {
    public HarnessPinECO(ISchDocument document, IRobotManager robotManager,
                         Action<string, TErrorLevel> addMessage) :
      base(document, robotManager, addMessage)
    {
    }
  }
}
