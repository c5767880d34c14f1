using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Har.Base.ECO;

#nullable enable

namespace Melnotro.Har.LayoutDrawing.ECO
{
  /// <summary>
  ///   The ECO of a layout drawing: the parameters of the document itself are added and removed;
  ///   its components, bundles and labels come from the wiring diagram's import, so no ECO adds,
  ///   removes or changes them.
  /// </summary>
  public sealed class HarnessLayoutDrawingECO : HarnessDocumentECO
  {
    private readonly HarnessParameterOwnerECO harnessParameterOwnerEco;

    /// <inheritdoc />
    protected override string Caption => "Layout ECO";

    public HarnessLayoutDrawingECO(ISchDocument document, ECOMessagesManager messagesManager) :
      base(document, messagesManager)
    {
      harnessParameterOwnerEco = new HarnessParameterOwnerECO(Document, RobotManager, AddMessage);
    }

    /// <inheritdoc />
    public override bool DM_AddObject(TECO_Mode mode, IDMObject referenceObject) => false;

    /// <inheritdoc />
    public override bool DM_RemoveObject(TECO_Mode mode, IDMObject objectToRemove) => false;

    /// <inheritdoc />
    public override bool DM_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
                                              IDMObject targetParent)
      => targetParent is IDocument document && referenceMember is IParameter referenceParameter
         && harnessParameterOwnerEco.AddParameterToObject(mode, referenceParameter, document);

    /// <inheritdoc />
    public override bool DM_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
      => parentObject is IDocument document && memberObject is IParameter parameterToRemove
         && harnessParameterOwnerEco.RemoveParameterFromObject(mode, parameterToRemove, document);

    /// <inheritdoc />
    public override bool DM_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
                                         IDMObject? referenceObject,
                                         IUpdateParameterOptions? updateParameterOptions) => false;
  }
}
