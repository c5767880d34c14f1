/*
 * Applies annotation change orders to harness shields. The schematic shield is found through the
 * data-model shield's source owner, and its designator child gets the text the annotation object
 * computes. Check and validate modes always return true, perform mode makes the change, and other
 * modes throw. Every modification kind except shield annotation returns false.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Har.Base.ECO;

#nullable enable

namespace Melnotro.Har.WiringDiagram.ECO
{
  internal class HarnessShieldECO : HarnessObjectECOBase
  {
    /// <summary>
    /// Null when the argument is not an IDDMObject or its source object's owner is not an
    /// ISchHarnessShield.
    /// </summary>
    private static ISchHarnessShield? GetHarnessShield(IShield dmShield)
    {
      return (dmShield as IDDMObject)?.GetSourceObject().GetOwner() as ISchHarnessShield;
    }

    public HarnessShieldECO(ISchDocument document, IRobotManager robotManager,
                            Action<string, TErrorLevel> addMessage) :
      base(document, robotManager, addMessage)
    {
    }

    public bool ChangeObject(TECO_Mode mode, TModificationKind kind, IShield shieldToChange,
                             IShield? referenceShield,
                             IUpdateParameterOptions? updateParameterOptions)
    {
      return mode switch
      {
        TECO_Mode.eECO_CheckSupportForAction => true,
        TECO_Mode.eECO_ValidateAction => true,
        TECO_Mode.eECO_PerformAction => Perform(kind, shieldToChange, referenceShield, updateParameterOptions),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
      };
    }

    private bool Perform(TModificationKind kind, IShield shieldToChange, IShield? referenceShield,
                         IUpdateParameterOptions? updateParameterOptions)
    {
      switch (kind)
      {
        case TModificationKind.eModification_AnnotateHarnessShield: return AnnotateHarnessShield(shieldToChange);
        default: return false;
      }
    }

    private bool AnnotateHarnessShield(IShield shieldToChange)
    {
      var targetObject = GetHarnessShield(shieldToChange);
      if (targetObject is null) return false;
      // Only a shield that is also an IDDMAnnotationObject can supply the new designator;
      // otherwise false is returned before any message is sent.
      if (shieldToChange is not IDDMAnnotationObject dmCableAnnotationObject) return false;

      RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_BEGINMODIFY, 0);
      // The finally block sends end-modify and invalidates the document even if computing or
      // setting the designator throws.
      try
      {
        var newDesignator = dmCableAnnotationObject.GetNewDesignator();
        targetObject.GetState_Designator().SetState_Text(newDesignator);
      }
      finally
      {
        RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_ENDMODIFY, 0);
        Document.GraphicallyInvalidate();
      }

      return true;
    }
  }
}
