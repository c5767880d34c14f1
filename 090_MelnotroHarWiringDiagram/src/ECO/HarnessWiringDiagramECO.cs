/*
 * Routes the data-model engineering change callbacks for a harness wiring diagram to per-kind
 * handlers, choosing the handler by the runtime type of the object, its parent or its reference.
 * All handlers are built once in the constructor and share the base class's document, robot
 * manager and message sink. The component and no-connect handlers also share one ObjectPositioner,
 * created lazily and kept until DM_End, so both kinds of added objects are laid out on a single
 * grid. Objects that no case matches get false.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Har.Base.ECO;


#nullable enable

namespace Melnotro.Har.WiringDiagram.ECO
{
  /// <summary>
  ///   A helper class to handle ECO operations for the wiring diagram.
  /// </summary>
  /// <remarks>
  ///   Do not inherit this class.
  /// </remarks>
  public sealed class HarnessWiringDiagramECO : HarnessDocumentECO
  {
    /// <summary>
    ///   Handles ECO operations related to parameters of the document.
    /// </summary>
    private readonly HarnessParameterOwnerECO harnessParameterOwnerEco;

    /// <summary>
    ///   Handles ECO operations related to harness components.
    /// </summary>
    private readonly HarnessComponentECO harnessComponentEco;

    /// <summary>
    ///   Handles ECO operations related to nets in the Harness wiring diagram context.
    /// </summary>
    private readonly HarnessNetECO harnessNetEco;

    /// <summary>
    ///   Handles ECO operations related to harness cables.
    /// </summary>
    private readonly HarnessCableECO harnessCableEco;

    /// <summary>
    ///   Handles ECO operations related to harness splices.
    /// </summary>
    private readonly HarnessSpliceECO harnessSpliceEco;

    /// <summary>
    ///   Handles ECO operations related to harness shields.
    /// </summary>
    private readonly HarnessShieldECO harnessShieldEco;

    /// <summary>
    ///   Handles ECO operations related to harness twists.
    /// </summary>
    private readonly HarnessTwistECO harnessTwistEco;

    /// <summary>
    ///   Handles ECO operations related to harness no-connects.
    /// </summary>
    private readonly HarnessNoConnectECO harnessNoConnectEco;

    /// <summary>
    ///   Handles ECO operations related to harness parameters.
    /// </summary>
    private readonly HarnessParameterECO harnessParameterEco;

    /// <summary>
    ///   Handles ECO operations related to harness implementations.
    /// </summary>
    private readonly HarnessImplementationECO harnessImplementationEco;

    /// <summary>
    ///   Handles ECO operations related to harness pins.
    /// </summary>
    private readonly HarnessPinECO harnessPinEco;

    /// <summary>
    ///   Handles object positioning in the wiring diagram.
    /// </summary>
    private ObjectPositioner? objectPositioner;

    /// <inheritdoc />
    protected override string Caption
    {
      get { return "Wiring ECO"; }
    }

    /// <summary>
    /// The base constructor runs first, so Document, RobotManager and AddMessage are already set
    /// when the handlers below are created.
    /// </summary>
    public HarnessWiringDiagramECO(ISchDocument document, ECOMessagesManager messagesManager) :
      base(document, messagesManager)
    {
      harnessParameterOwnerEco = new HarnessParameterOwnerECO(Document, RobotManager, AddMessage);
      // Component and no-connect handlers receive the local factory rather than a positioner. Both
      // therefore reach the same lazily created instance and get a new one after DM_End clears the
      // field.
      harnessComponentEco = new HarnessComponentECO(Document, RobotManager, AddMessage, LazyObjectPositioner);
      harnessNetEco = new HarnessNetECO(Document, RobotManager, AddMessage);
      harnessCableEco = new HarnessCableECO(Document, RobotManager, AddMessage);
      harnessSpliceEco = new HarnessSpliceECO(Document, RobotManager, AddMessage);
      harnessShieldEco = new HarnessShieldECO(Document, RobotManager, AddMessage);
      harnessTwistEco = new HarnessTwistECO(Document, RobotManager, AddMessage);
      harnessNoConnectEco = new HarnessNoConnectECO(Document, RobotManager, AddMessage, LazyObjectPositioner);
      harnessParameterEco = new HarnessParameterECO(Document, RobotManager, AddMessage);
      harnessImplementationEco = new HarnessImplementationECO(Document, RobotManager, AddMessage);
      harnessPinEco = new HarnessPinECO(Document, RobotManager, AddMessage);

      // Builds the positioner on first call from the sheet size at that moment and returns the
      // cached one afterwards. Ids registered in check mode by both handlers thus feed one count,
      // and that count sizes the grid.
      ObjectPositioner LazyObjectPositioner() =>
        objectPositioner ??= new ObjectPositioner(Document.GetState_SheetSizeX(), Document.GetState_SheetSizeY());
    }

    /// <inheritdoc />
    public override void DM_End()
    {
      // Clearing the positioner makes the next session start a fresh grid with an empty
      // registration set and the current sheet size, instead of continuing from the last cell
      // used.
      objectPositioner = null;
      base.DM_End();
    }

    /// <inheritdoc />
    public override bool DM_AddObject(TECO_Mode mode, IDMObject referenceObject)
    {
      // Only parts, nets and no-connects can be added. For any other object type every mode,
      // including the support check, returns false.
      switch (referenceObject)
      {
        case IPart part: return harnessComponentEco.AddObject(mode, part);
        case INet net: return harnessNetEco.AddObject(mode, net);
        case INoConnect noConnect: return harnessNoConnectEco.AddObject(mode, noConnect);
      }

      return false;
    }

    /// <inheritdoc />
    public override bool DM_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
    {
      // Removal covers the same three object types as DM_AddObject.
      switch (objectToRemove)
      {
        case IPart part: return harnessComponentEco.RemoveObject(mode, part);
        case INet net: return harnessNetEco.RemoveObject(mode, net);
        case INoConnect noConnect: return harnessNoConnectEco.RemoveObject(mode, noConnect);
      }

      return false;
    }

    /// <inheritdoc />
    public override bool DM_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
                                              IDMObject targetParent)
    {
      // Dispatch is by the parent receiving the member. Cases are tried in order, and a failed
      // when guard falls through to later ones. So a net target whose reference parent is not a
      // net is then tested as an INetItem and as an IDocument before false is returned.
      switch (targetParent)
      {
        case IPart targetPart: return harnessComponentEco.AddMemberToObject(mode, referenceMember, targetPart);

        case INet targetNet when referenceParent is INet referenceNet:
          return harnessNetEco.AddMemberToObject(mode, referenceMember, referenceNet, targetNet);

        // Members added to a net item go to the pin handler.
        case INetItem netItem: return harnessPinEco.AddMemberToObject(mode, referenceMember, netItem);
        // On the document itself only parameter members are handled, by the parameter-owner
        // handler.
        case IDocument document when referenceMember is IParameter referenceParameter:
          return harnessParameterOwnerEco.AddParameterToObject(mode, referenceParameter, document);
        default: return false;
      }
    }

    /// <inheritdoc />
    public override bool DM_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
    {
      // Mirrors DM_AddMemberToObject, except that a net parent needs no reference parent.
      switch (parentObject)
      {
        case IPart part: return harnessComponentEco.RemoveMemberFromObject(mode, memberObject, part);
        case INet net: return harnessNetEco.RemoveMemberFromObject(mode, memberObject, net);
        case INetItem netItem: return harnessPinEco.RemoveMemberFromObject(mode, memberObject, netItem);
        case IDocument document when memberObject is IParameter parameterToRemove:
          return harnessParameterOwnerEco.RemoveParameterFromObject(mode, parameterToRemove, document);
      }

      return false;
    }

    /// <inheritdoc />
    public override bool DM_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
                                         IDMObject? referenceObject,
                                         IUpdateParameterOptions? updateParameterOptions)
    {
      // Matching is by the object to change. Parts and parameters receive the reference untyped
      // and possibly null. Every other case also requires the reference to be of the same kind, so
      // a null or mismatched reference moves on to later cases and finally to false.
      switch (objectToChange)
      {
        // The first matching case wins, so an object implementing several of these interfaces is
        // handled by the earliest one.
        case IPart part:
          return harnessComponentEco.ChangeObject(mode, kind, part, referenceObject, updateParameterOptions);
        case INet net when referenceObject is INet referenceNet:
          return harnessNetEco.ChangeObject(mode, kind, net, referenceNet, updateParameterOptions);
        case ICable cable when referenceObject is ICable referenceCable:
          return harnessCableEco.ChangeObject(mode, kind, cable, referenceCable, updateParameterOptions);
        case ISplice splice when referenceObject is ISplice referenceSplice:
          return harnessSpliceEco.ChangeObject(mode, kind, splice, referenceSplice, updateParameterOptions);
        case IShield shield when referenceObject is IShield referenceShield:
          return harnessShieldEco.ChangeObject(mode, kind, shield, referenceShield, updateParameterOptions);
        case ITwist twist when referenceObject is ITwist referenceTwist:
          return harnessTwistEco.ChangeObject(mode, kind, twist, referenceTwist, updateParameterOptions);
        case INoConnect noConnect when referenceObject is INoConnect referenceNoConnect:
          return harnessNoConnectEco.ChangeObject(mode, kind, noConnect, referenceNoConnect, updateParameterOptions);
        case IParameter parameterObject:
          return harnessParameterEco.ChangeObject(mode, kind, parameterObject, referenceObject,
                                                  updateParameterOptions);
        // Implementation changes are passed on without update options.
        case IComponentImplementation componentImplementation when referenceObject is IComponentImplementation
          referenceImplementation:
          return harnessImplementationEco.ChangeObject(mode, kind, componentImplementation, referenceImplementation);
      }

      return false;
    }
  }
}
