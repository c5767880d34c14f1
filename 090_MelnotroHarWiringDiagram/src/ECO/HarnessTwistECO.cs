/*
 * Applies annotation change orders to harness twists. The schematic twist that owns the data-model
 * twist's source object receives the annotation object's computed text on its designator child.
 * Check and validate modes return true, perform mode acts, and other modes throw. Kinds other than
 * twist annotation return false.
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
  internal class HarnessTwistECO : HarnessObjectECOBase
  {
    private static ISchHarnessTwist? GetHarnessTwist(ITwist dmTwist)
    {
      // Null when the argument is not an IDDMObject or its source object's owner is not an
      // ISchHarnessTwist.
      return (dmTwist as IDDMObject)?.GetSourceObject().GetOwner() as ISchHarnessTwist;
    }

    public HarnessTwistECO(ISchDocument document, IRobotManager robotManager,
                           Action<string, TErrorLevel> addMessage) :
      base(document, robotManager, addMessage)
    {
    }

    public bool ChangeObject(TECO_Mode mode, TModificationKind kind, ITwist twistToChange, ITwist? referenceTwist,
                             IUpdateParameterOptions? updateParameterOptions)
    {
      return mode switch
      {
        TECO_Mode.eECO_CheckSupportForAction => true,
        TECO_Mode.eECO_ValidateAction => true,
        TECO_Mode.eECO_PerformAction => Perform(kind, twistToChange, referenceTwist, updateParameterOptions),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
      };
    }

    private bool Perform(TModificationKind kind, ITwist twistToChange, ITwist? referenceTwist,
                         IUpdateParameterOptions? updateParameterOptions)
    {
      switch (kind)
      {
        case TModificationKind.eModification_AnnotateHarnessTwist: return AnnotateHarnessTwist(twistToChange);
        default: return false;
      }
    }

    private bool AnnotateHarnessTwist(ITwist twistToChange)
    {
      var targetObject = GetHarnessTwist(twistToChange);
      if (targetObject is null) return false;
      // A twist that is not also an IDDMAnnotationObject returns false before any message is sent.
      if (twistToChange is not IDDMAnnotationObject dmCableAnnotationObject) return false;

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
