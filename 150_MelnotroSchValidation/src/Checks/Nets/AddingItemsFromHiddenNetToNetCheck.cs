/*
 * Walks the pins of each visited part and reports each hidden pin whose global signal is visible,
 * once per hidden net name. The reportedNets set lasts across parts and compares names
 * case-insensitively, so later pins of a net that is already reported add nothing.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets;

/// <summary>
/// Determines if any item of a hidden net is connected to a visible net.
/// </summary>
[CheckInfo(TErrorKind.TE_HIDDEN_NET_ITEMS)]
public class AddingItemsFromHiddenNetToNetCheck(): ProjectViolationCheck(TErrorKind.TE_HIDDEN_NET_ITEMS)
{
  private readonly HashSet<string> reportedNets = new(17, StringComparer.OrdinalIgnoreCase);

  public override void Visit(IPartInfo partInfo)
  {
    foreach (PinInfo pin in partInfo.GetPins())
    {
      if (pin.Value is not Core.Design.HiddenPin hiddenPin)
      {
        continue;
      }
      
      // A null GlobalSignal also makes this comparison true, so unconnected pins are skipped along
      // with pins on hidden signals.
      if (pin.GlobalSignal?.IsHidden != false) continue;
      
      string hiddenNetName = hiddenPin.GetHiddenNetName();
      if (hiddenNetName.Length == 0)
      {
        continue;
      }
      
      if (!reportedNets.Add(hiddenNetName))
      {
        continue;
      }
      
      AddViolation(new AddingItemsFromHiddenNetToNet(TErrorKind.TE_HIDDEN_NET_ITEMS, hiddenPin, pin.GlobalSignal),  NoErcsCollectiveInfo.Empty);
    }
  }
}
