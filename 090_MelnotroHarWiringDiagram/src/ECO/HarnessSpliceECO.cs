/*
 * Applies annotation change orders to harness splices. The schematic splice that owns the
 * data-model splice's source object receives the annotation object's computed text on its
 * designator child. Check and validate modes return true, perform mode acts, and other modes
 * throw. Kinds other than splice annotation return false.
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
  internal class HarnessSpliceECO : HarnessObjectECOBase
  {
    public HarnessSpliceECO(ISchDocument document, IRobotManager robotManager,
                            Action<string, TErrorLevel> addMessage) :
      base(document, robotManager, addMessage)
    {
    }

    public bool ChangeObject(TECO_Mode mode, TModificationKind kind, ISplice spliceToChange, ISplice? referenceSplice,
                             IUpdateParameterOptions? updateParameterOptions)
    {
      return mode switch
      {
        TECO_Mode.eECO_CheckSupportForAction => true,
        TECO_Mode.eECO_ValidateAction => true,
        TECO_Mode.eECO_PerformAction => Perform(kind, spliceToChange, referenceSplice, updateParameterOptions),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
      };
    }

    private bool Perform(TModificationKind kind, ISplice spliceToChange, ISplice? referenceSplice,
                         IUpdateParameterOptions? updateParameterOptions)
    {
      switch (kind)
      {
        case TModificationKind.eModification_AnnotateHarnessSplice: return AnnotateHarnessSplice(spliceToChange);
        default: return false;
      }
    }

    private bool AnnotateHarnessSplice(ISplice spliceToChange)
    {
      var targetObject = GetHarnessSplice(spliceToChange);
      if (targetObject is null) return false;
      // A splice that is not also an IDDMAnnotationObject returns false before any message is
      // sent.
      if (spliceToChange is not IDDMAnnotationObject dmCableAnnotationObject) return false;

      // Begin and end modify messages bracket reading and setting the designator. With a null
      // RobotManager the text is still set without messages.
      RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_BEGINMODIFY, 0);
      var newDesignator = dmCableAnnotationObject.GetNewDesignator();
      targetObject.GetState_Designator().SetState_Text(newDesignator);
      RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_ENDMODIFY, 0);
      Document.GraphicallyInvalidate();
      return true;
    }


    private ISchHarnessSplice? GetHarnessSplice(ISplice dmSplice)
    {
      // Null when the argument is not an IDDMObject or its source object's owner is not an
      // ISchHarnessSplice.
      return (dmSplice as IDDMObject)?.GetSourceObject().GetOwner() as ISchHarnessSplice;
    }
  }
}
