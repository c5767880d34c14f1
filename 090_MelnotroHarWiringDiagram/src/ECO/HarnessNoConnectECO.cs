/*
 * Applies engineering change orders to harness no-connects on a schematic document, driven by
 * data-model no-connects. Each public entry point returns true in check and validate mode, acts
 * only in perform mode and throws on any other mode. Changes find the schematic object through the
 * data-model object's source owner and stamp a hidden SystemDesignUniqueId parameter before
 * setting its text. Adds take two passes: the check pass registers each id with the
 * ObjectPositioner, and the perform pass places copies on its grid.
 */
using System;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Har.Base.ECO;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_SchDataModel;
using System.Linq;

#nullable enable

namespace Melnotro.Har.WiringDiagram.ECO
{
  internal class HarnessNoConnectECO : HarnessObjectECOBase
  {
    /// <summary>
    /// A factory rather than an instance, so the check pass that registers ids and the perform pass
    /// that places objects both reach whatever positioner the owner currently holds.
    /// </summary>
    private readonly Func<ObjectPositioner> objectPositionerProvider;

    public HarnessNoConnectECO(ISchDocument document, IRobotManager robotManager,
                               Action<string, TErrorLevel> addMessage,
                               Func<ObjectPositioner> objectPositionerProvider) :
      base(document, robotManager, addMessage)
    {
      this.objectPositionerProvider =
        objectPositionerProvider ?? throw new ArgumentNullException(nameof(objectPositionerProvider));
    }

    public bool ChangeObject(TECO_Mode mode, TModificationKind kind, INoConnect noConnectToChange,
                             INoConnect? referenceNoConnect,
                             IUpdateParameterOptions? updateParameterOptions)
    {
      return mode switch
      {
        TECO_Mode.eECO_CheckSupportForAction => true,
        TECO_Mode.eECO_ValidateAction => true,
        TECO_Mode.eECO_PerformAction => Perform(kind, noConnectToChange, referenceNoConnect, updateParameterOptions),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
      };
    }

    private bool Perform(TModificationKind kind, INoConnect noConnectToChange, INoConnect? referenceNoConnect,
                         IUpdateParameterOptions? updateParameterOptions)
    {
      // The id stamp is written before the kind is examined. If no schematic no-connect belongs to
      // the data-model object, false is returned and nothing changes.
      if (!AddOrUpdateSystemDesignId(noConnectToChange, referenceNoConnect!)) return false;
      switch (kind)
      {
        case TModificationKind.eModification_ChangeComponentDesignator: return ChangeDesignator(noConnectToChange, referenceNoConnect!);
        case TModificationKind.eModification_AnnotateHarnessNoConnect: return AnnotateHarnessCable(noConnectToChange);
        default: return false;
      }
    }

    private bool ChangeDesignator(INoConnect noConnectToChange, INoConnect referenceNoConnect)
    {
      var targetObject = GetHarnessNoConnect(noConnectToChange!);
      if (targetObject == null) return false;
      // A null or empty physical designator on the reference returns false before any modify
      // notification is sent.
      var targetDesignator = referenceNoConnect.DM_PhysicalPartDesignator();
      if (string.IsNullOrEmpty(targetDesignator)) return false;
      // The finally block sends the end-modify broadcast even if setting the text throws, so the
      // begin broadcast is never left unmatched.
      RobotManager.BroadcastBeginModifyMessage(targetObject);
      try
      {
        targetObject.SetState_Text(targetDesignator);
      }
      finally
      {
        RobotManager.BroadcastEndModifyMessage(targetObject);
      }
      Document.GraphicallyInvalidate();
      return true;
    }

    private bool AddOrUpdateSystemDesignId(INoConnect noConnectToChange, INoConnect referenceNoConnect)
    {
      var targetObject = GetHarnessNoConnect(noConnectToChange);
      if (targetObject == null) return false;
      RobotManager.BroadcastBeginModifyMessage(targetObject);
      try
      {
        // An existing parameter only gets new text and keeps its flags. A new one is created
        // hidden and excluded from library and database synchronization.
        var existingParameter = targetObject.GetState_ParameterByName("SystemDesignUniqueId");
        if (existingParameter != null)
          existingParameter.SetState_Text(referenceNoConnect.DM_UniqueIdName());
        else
        {
          var parameter = targetObject.AddParameter(TParameterType.eParameterType_String,
                                                    "SystemDesignUniqueId",
                                                    referenceNoConnect.DM_UniqueIdName());
          parameter.SetState_IsHidden(true);
          parameter.SetState_AllowLibrarySynchronize(false);
          parameter.SetState_AllowDatabaseSynchronize(false);
        }
      }
      finally
      {
        RobotManager.BroadcastEndModifyMessage(targetObject);
      }
      return true;
    }

    private bool AnnotateHarnessCable(INoConnect noConnectToChange)
    {
      var targetObject = GetHarnessNoConnect(noConnectToChange);
      if (targetObject is null) return false;
      // The new designator comes from IDDMAnnotationObject.GetNewDesignator, so other no-connects
      // return false unchanged. With a null RobotManager the text is still set, just without
      // modify messages.
      if (noConnectToChange is not IDDMAnnotationObject dmCableAnnotationObject) return false;
      RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_BEGINMODIFY, 0);
      var newDesignator = dmCableAnnotationObject.GetNewDesignator();
      targetObject.SetState_Text(newDesignator);
      RobotManager?.SendMessage(targetObject, 0, (ushort)SCHInterfaces.SchEventId.SCH_EV_ENDMODIFY, 0);
      Document.GraphicallyInvalidate();
      return true;
    }

    private ISchHarnessNoConnect? GetHarnessNoConnect(INoConnect dmNoConnect)
    {
      // Null when the argument is not an IDDMObject or the owner of its source object is not an
      // ISchHarnessNoConnect.
      return (dmNoConnect as IDDMObject)?.GetSourceObject().GetOwner() as ISchHarnessNoConnect;
    }

    public bool AddObject(TECO_Mode mode, INoConnect dmNoConnect)
    {
      switch (mode)
      {
        // Registration happens in the check pass so every id is counted before placement. The
        // positioner sizes its grid from the set of ids it holds at the first GetNextPosition
        // call, and a repeated id counts once.
        case TECO_Mode.eECO_CheckSupportForAction:
          objectPositionerProvider().RegisterObjectToPlace(dmNoConnect.DM_UniqueIdName());
          return true;
        case TECO_Mode.eECO_ValidateAction: return true;
        case TECO_Mode.eECO_PerformAction: return CreateNoConnect(dmNoConnect);
        default: throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
      }
    }

    private bool CreateNoConnect(INoConnect referenceNoConnect)
    {
      // The factory's global object for the document's unit system is only a template; everything
      // below is set on its replica.
      var buffer = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessNoConnect, Document.GetState_UnitSystem(), 0) as ISchHarnessNoConnect;
      if (buffer == null) return false;
      var noConnect = buffer.I_Replicate_ForgetOriginal() as ISchHarnessNoConnect;
      if (noConnect is null) return false;
      noConnect.SetState_Text(referenceNoConnect.DM_ShortDescriptorString());
      // E.g. on a 1000 by 800 sheet with 5 registered ids the grid is 3 columns by 2 rows with 333
      // by 400 cells, and successive calls return (166,200), (499,200), (832,200), (166,600).
      var (x, y) = objectPositionerProvider().GetNextPosition();
      noConnect.MoveToXY(x, y);
      noConnect.SetState_xSizeySize();
      var parameter = noConnect.AddParameter(TParameterType.eParameterType_String, "SystemDesignUniqueId", referenceNoConnect.DM_UniqueIdName());
      parameter.SetState_IsHidden(true);
      parameter.SetState_AllowLibrarySynchronize(false);
      parameter.SetState_AllowDatabaseSynchronize(false);
      Document.I_RegisterInDocument(noConnect);
      Document.GraphicallyInvalidate();
      return true;
    }

    public bool RemoveObject(TECO_Mode mode, INoConnect referencePart)
    {
      return mode switch
      {
        TECO_Mode.eECO_CheckSupportForAction => true,
        TECO_Mode.eECO_ValidateAction => true,
        TECO_Mode.eECO_PerformAction => RemoveHarnessNoConnect(referencePart),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
      };
    }

    private bool RemoveHarnessNoConnect(INoConnect referencePart)
    {
      var targetNoConnect = FindFirstHarnessNoConnect(referencePart);
      if (targetNoConnect == null) return false;
      // Only the first match is unregistered; further no-connects with the same id remain.
      Document.I_UnRegisterFromDocument(targetNoConnect);
      Document.GraphicallyInvalidate();
      return true;
    }

    private ISchHarnessNoConnect? FindFirstHarnessNoConnect(INoConnect referencePart)
    {
      // Searches top-level harness no-connects only, comparing each object's unique id with the
      // reference's unique id name by ordinal equality.
      var noConnects =
        SchIterator.GetObjects<ISchHarnessNoConnect>(Document, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessNoConnect);
      var systemId = referencePart.DM_UniqueIdName();
      return noConnects.FirstOrDefault(noConnect => string.Equals(noConnect.GetState_UniqueId(), systemId));
    }
  }
}
