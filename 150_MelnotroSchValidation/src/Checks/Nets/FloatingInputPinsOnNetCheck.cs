/*
 * Reports a signal that has no power object when all of its unique pins are non-jumper electrical
 * inputs, unless every pin comes from an alternate part. A wide signal that is not reported is
 * searched further. VisitSignal recurses through CompiledData into each of its sub-signals, so
 * each failing sub-signal gets its own violation.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets;

/// <summary>
/// Determines if input pins are floating.
/// </summary>
/// <remarks>
/// The check is not performed if the net has any power port put.
/// </remarks>
[CheckInfo(TErrorKind.TE_FLOATING_INPUT)]
public class FloatingInputPinsOnNetCheck(): ProjectViolationCheck(TErrorKind.TE_FLOATING_INPUT)
{
  private readonly SignalUniquePinsQueryContext signalUniquePinsQueryContext = new();
  
  public override void VisitSignal(SignalInfo signal)
  {
    if (signal.Objects.Find<Core.Design.PowerObject>() is null)
    {
      IReadOnlyObjectInfoCollection<PinInfo> relatedPins = signal.GetUniquePins(signalUniquePinsQueryContext);
      // The Count test is needed because All returns true for an empty collection, which would
      // make a signal with no pins look floating.
      if (relatedPins.Count > 0 && !AllPinsAreInferredObjects(relatedPins) && AllRelatedPinsAreElectricalInputs(relatedPins))
      {
        List<PinInfo> pins = [.. relatedPins.Where(pin => !UDMUtils.IsJumperPin(pin))];
        AddViolation(new FloatingInputPinsOnNet(signal.FullNameInfo.FullName, pins, this.Schematics), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
        // Returning here skips the sub-signal walk, so a wide signal that is reported does not
        // also report its sub-signals.
        return;
      }
    }

    if (signal.GetSignalType() != SignalType.eWide || signal.Context is not WideSignalContext wideCtx)
    {
      return;
    }

    foreach (Layer3Id sigId in wideCtx.SubSignalsIds)
    {
      VisitSignal(CompiledData.GetSignal(sigId));
    }
  }
  
  private static bool AllPinsAreInferredObjects(IReadOnlyObjectInfoCollection<PinInfo> pins)
  {
    return pins.All(p => p.DoesItComeFromAlternatePart());
  }
  
  private static bool AllRelatedPinsAreElectricalInputs(IReadOnlyObjectInfoCollection<PinInfo> pins)
  {
    return pins.All(p => !UDMUtils.IsJumperPin(p) && p.Value.SchData.GetElectrical() == RT_Workspace.TPinElectrical.eElectricInput);
  }
}
