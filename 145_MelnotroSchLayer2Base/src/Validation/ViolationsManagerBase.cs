/*
 * Collects compile violations in a list guarded by a lock and sends them to two consumers: a
 * message panel, and the per-object error fields of a schematic project. Derived classes supply
 * the project file path, the document handle, the project itself, whether suppressed items are
 * reported, and how a violation with a document path and description is stored. Both populate
 * methods work on a snapshot copied under the lock, so later additions or clears do not disturb
 * their loops. DocumentChanged reruns the error-field population for one document and discards its
 * count.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Logging;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Exceptions;
using NLog;
using RT_ClientServerInterface;
using RT_Workspace;
using Consts = global::RT_ClientServerInterface.Consts;


namespace Melnotro.Sch.Layer2Base.Validation;

public abstract class ViolationsManagerBase : IViolationsManager
{
    public abstract TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind);
    public abstract TErrorLevel GetErrorLevelByConnectionCode(TConnectionCode code1, TConnectionCode code2);

    /// <summary>
    /// Reads DocumentPath first, then Description, and wraps any exception in a
    /// ViolationDataException that names the accessor that failed. If DocumentPath throws,
    /// Description is never read. Only after both values are read is the abstract overload called.
    /// </summary>
    public void AddViolation(IViolationBase violation)
    {
        string documentPath;
        try
        {
            documentPath = violation.DocumentPath();
        }
        catch (Exception ex)
        {
            throw new ViolationDataException(violation, nameof(violation.DocumentPath), ex);
        }

        string description;
        try
        {
            description = violation.Description();
        }
        catch (Exception ex)
        {
            throw new ViolationDataException(violation, nameof(violation.Description), ex);
        }

        AddViolation(violation, documentPath, description);
    }

    /// <summary>
    /// The derived class decides how a violation built from these values is stored; this overload
    /// does not touch the list directly.
    /// </summary>
    protected abstract void AddViolation(IViolationBase violation, string docPath, string description);
    
    /// <summary>
    /// Appends to the shared list under the same lock that CreateCopy, ClearViolations and Sort
    /// take.
    /// </summary>
    public void AddViolation(IViolation violation)
    {
        lock (syncObj)
            Violations.Add(violation);
    }

    public void ClearMessagesManager(IDXPMessagesManager msgManager)
    {
        msgManager.ClearMessages();
    }

    /// <summary>
    /// BeginUpdate is matched by EndUpdate in the finally block, so the panel is released even on
    /// an exception or on the early return when no workspace is found. The return value counts
    /// every violation that is not NoReport, including suppressed ones that
    /// SendViolationToMessageManager may skip. Example: an Error, a suppressed Fatal and a Warning
    /// return 3, while actualViolationsCount is 1.
    /// </summary>
    public int PopulateMessagesManager(IDXPMessagesManager msgManager, bool showMessagePanel)
    {
        int numErrorsPopulated = 0;

        msgManager.BeginUpdate();
        
        try
        {
            msgManager.ClearMessages();

            var violationsCopy = CreateCopy();

            var actualViolationsCount = 0;

            foreach (var violation in violationsCopy.Where(v => v.DM_ErrorLevel() != TErrorLevel.eErrorLevelNoReport))
            {
                SendViolationToMessageManager(violation, msgManager);

                numErrorsPopulated++;

                // Suppressed violations and non-error levels, such as warnings, do not block the
                // success message below.
                if (violation.DM_IsSuppressed()) continue;
                if (violation.DM_ErrorLevel() is TErrorLevel.eErrorLevelError or TErrorLevel.eErrorLevelFatal)
                    actualViolationsCount++;
            }

            // This is reached when nothing blocking remains, even if warnings or suppressed items
            // were listed. The info line names the project file.
            if (actualViolationsCount == 0)
            {
                msgManager.AddMessage("[Info]",
                                      "Compile successful, no errors found.",
                                      "Compiler",
                                      PathHelper.GetFileName(GetProjectFilePath()),
                                      null,
                                      null,
                                      Consts.cImageIndex_ErrorLevels[TErrorLevel.eErrorLevelNoReport],
                                      false, null, null);
            }
            else if (showMessagePanel)
            {
                // The workspace is optional. Without one, the count is returned early and the
                // message view is not shown, while the finally block still ends the update.
                var workspace = IoCProvider.ResolveOptional<IWorkspace>();

                if (workspace == null)
                    return numErrorsPopulated;

                workspace.DM_ShowMessageView();
            }
        }
        finally
        {
            msgManager.EndUpdate();
        }

        return numErrorsPopulated;
    }

    /// <summary>
    /// Snapshot taken under the lock, so callers can enumerate it without holding the lock.
    /// </summary>
    private List<IViolation> CreateCopy()
    {
        lock (syncObj)
            return Violations.ToList();
    }

    /// <summary>
    /// A suppressed violation is dropped unless the derived class opts in. If reported, it gets a
    /// "[Suppressed &lt;level&gt;]" label, a fixed image index and no suppression extras. An active
    /// violation gets its level label, the level's image, the PlaceNoERC extra and a parameter
    /// string describing how to suppress it.
    /// </summary>
    private void SendViolationToMessageManager(IViolation violation, IDXPMessagesManager msgManager)
    {
        string description;
        string detailed;
        int imageIndex;

        var detailedExtra = string.Empty;
        var extraForErrors = string.Empty;

        if (violation.DM_IsSuppressed())
        {
            if (!GetReportSuppressedErrorsInMessages())
                return; // this violation is suppressed. Don't report in messages

            description = "[Suppressed " + Consts.cErrorLevelStrings[violation.DM_ErrorLevel()] + "]";
            detailed = violation.DM_DetailString() + " (Suppressed)";
            imageIndex = 259;
            
        }
        else
        {
            description = "[" + Consts.cErrorLevelStrings[violation.DM_ErrorLevel()] + "]";
            detailed = violation.DM_DetailString();
            imageIndex = Consts.cImageIndex_ErrorLevels[violation.DM_ErrorLevel()];
            detailedExtra = "Sch:PlaceNoERC";
            extraForErrors = SetParametersToSuppressViolation(violation);
        }

        AdMessageItemDetails? itemDetails = null;
        string callbackParameters;

        // With related objects, the message gets a tree: the root holds one sub-item with the
        // violation detail, and that sub-item has one child per related object. The callback
        // parameters are taken from the first child, so clicking the message targets the first
        // related object.
        if (violation.DM_RelatedObjectCount() > 0)
        {
            itemDetails = new AdMessageItemDetails();
            var messageSubItem = new AdMessageSubItem(violation.DM_DetailString(),
                                                      violation.DM_ImageIndex(), string.Empty, string.Empty);
            itemDetails.RootItem.AddSubItem(messageSubItem);

            for (int i = violation.DM_RelatedObjectCount(), j = 0; j < i; j++) 
                AddRelatedObjectAsSubItem(violation.DM_RelatedObjects(j), messageSubItem);

            callbackParameters = messageSubItem.GetItem(0).GetCallBackParameters();
        }
        else
        {
            // Without related objects, the callback carries an empty ShowError parameter.
            callbackParameters = "ShowError=";
        }

        msgManager.AddMessage2(description, detailed, "Compiler",
                               violation.DM_OwnerDocumentName(),
                               "WorkspaceManager:View",
                               callbackParameters, imageIndex,
                               false, detailedExtra, extraForErrors, itemDetails);
    }

    /// <summary>
    /// Starts from five default parameters, then fills exactly one of ConnectionPairsToSuppress or
    /// ErrorKindSetToSuppress, depending on the error kind. The list is returned in its string
    /// form.
    /// </summary>
    [Pure]
    private string SetParametersToSuppressViolation(IViolation violation)
    {
        var parameters = new DXP.ParameterList();
        parameters.AddParameter("Source", "Violation");
        parameters.AddParameter("ShowError", "");
        parameters.AddParameter("SuppressAll", "False");
        parameters.AddParameter("ConnectionPairsToSuppress", "");
        parameters.AddParameter("ErrorKindSetToSuppress", "");

        // not all kind of errors need to be parametrized
        // Only a subset must be added if these parameters are necessary to filter out from report at compile
        switch (violation.DM_ErrorKind())
        {
            case TErrorKind.eErrorKind_UnconnectedNetItems:
                var connectionCodeToSuppress = GetUnconnectedNetItemCode1(violation);
                var topConnectionCodeToSuppress = GetUnconnectedNetItemCode2(violation);

                parameters.AddOrReplaceParameter("ConnectionPairsToSuppress",
                                                 StringFromConnectionPair(connectionCodeToSuppress,
                                                                          topConnectionCodeToSuppress));
                break;
            // The same code is used for both halves of the pair. For code A, this yields "A_A"
            // through StringFromConnectionPair.
            case TErrorKind.eErrorKind_MultipleSameConnectionCodeOnNet:
                var connectionCode = GetMultipleSameConnectionCodeOnNet(violation);
                var topConnectionCode = connectionCode;

                parameters.AddOrReplaceParameter("ConnectionPairsToSuppress",
                                                 StringFromConnectionPair(connectionCode, topConnectionCode));
                break;
            case TErrorKind.eErrorKind_DifferentConnectionCodesOnNet:
                var net1ConnectionCode = GetDifferentConnectionCodesOnNetCode1(violation);
                var net2ConnectionCode = GetDifferentConnectionCodesOnNetCode2(violation);
                parameters.AddOrReplaceParameter("ConnectionPairsToSuppress",
                                                 StringFromConnectionPair(net1ConnectionCode, net2ConnectionCode));
                break;
            // Any other kind is suppressed by its error-kind name instead of by a connection pair.
            default:
                parameters.AddOrReplaceParameter("ErrorKindSetToSuppress",
                                                 RT_Workspace.Consts.cErrorKindStrings[violation.DM_ErrorKind()]);
                break;
        }

        return parameters.ToString();
    }
    
    
    /// <summary>
    /// Each of these helpers maps one error kind onto the connection-code accessor that holds its
    /// data. The unconnected-items and different-codes kinds use codes 1 and 2; the multiple-same
    /// kind uses code 1 only.
    /// </summary>
    [Pure]
    private TConnectionCode GetUnconnectedNetItemCode1(IViolation violation) =>
        violation.DM_ConnectionCode1();
    
    [Pure]
    private TConnectionCode GetUnconnectedNetItemCode2(IViolation violation) =>
        violation.DM_ConnectionCode2();
    
    [Pure]
    private TConnectionCode GetMultipleSameConnectionCodeOnNet(IViolation violation) => 
        violation.DM_ConnectionCode1();

    [Pure]
    private TConnectionCode GetDifferentConnectionCodesOnNetCode1(IViolation violation) => 
        violation.DM_ConnectionCode1();

    [Pure]
    private TConnectionCode GetDifferentConnectionCodesOnNetCode2(IViolation violation) => 
        violation.DM_ConnectionCode2();

    /// <summary>
    /// Joins the short names of the two codes with an underscore, code1 first. Order matters, so
    /// (A, B) gives "A_B" and (B, A) gives "B_A".
    /// </summary>
    [Pure]
    private string StringFromConnectionPair(TConnectionCode code1, TConnectionCode code2) =>
        $"{RT_Workspace.Consts.cConnectionCodeShortStrings[code1]}_{RT_Workspace.Consts.cConnectionCodeShortStrings[code2]}";

    /// <summary>
    /// A related document gets a cross-probe string that carries the project path and the
    /// document's full path. Any other object gets its cross-probe string, sch handle, owner
    /// document name and owner full path. The method is virtual, so derived classes can change the
    /// sub-item.
    /// </summary>
    protected virtual void AddRelatedObjectAsSubItem(IDMObject relatedObject, AdMessageSubItem subItem)
    {
        if (relatedObject is IDocument document)
            subItem.AddSubItem(relatedObject.DM_LongDescriptorString(), relatedObject.DM_ImageIndex(),
                               "WorkspaceManager:View",
                               "CrossProbeNotifySCHDoc=doc|ProjectPath=" + GetProjectFilePath() +
                               "|DocumentPath=" + document.DM_FullPath());
        else
            subItem.AddSubItem(relatedObject.DM_LongDescriptorString(), relatedObject.DM_ImageIndex(),
                               "WorkspaceManager:View",
                               $"CrossProbeNotifySCH={relatedObject.DM_FullCrossProbeString()}|SchHandle={relatedObject.DM_SchHandle()}|Kind=ERCObject|TargetFilename={relatedObject.DM_OwnerDocumentName()}|FullDocumentPath={relatedObject.DM_OwnerDocumentFullPath()}");
    }

    protected abstract bool GetReportSuppressedErrorsInMessages();

    /// <summary>
    /// Returns the backing list itself rather than a snapshot, and takes no lock, so the result
    /// reflects later adds, clears and sorts.
    /// </summary>
    public IReadOnlyList<IViolation> GetViolations() => Violations;

    /// <summary>
    /// Indexes the live list; an index outside 0..Count-1 throws from the List indexer.
    /// </summary>
    public IViolation GetViolation(int index)
    {
        return Violations[index];
    }

    public void ClearViolations()
    {
        lock (syncObj)
            Violations.Clear();
    }

    /// <summary>
    /// The sorted copy is written back into the same list instance, so references returned by
    /// GetViolations see the new order.
    /// </summary>
    public void Sort()
    {
        lock (syncObj)
        {
            var sortedViolations = Violations.OrderBy(v => v, Comparer).ToList();
            Violations.Clear();
            Violations.AddRange(sortedViolations);
        }
    }

    private static readonly ViolationsComparer Comparer = new ViolationsComparer();

    /// <summary>
    /// Orders nulls first, then by descending numeric error level, then active before suppressed,
    /// then by detail string using alphanumeric comparison. Example: x at level 3 and y at level 1
    /// give 1 - 3 = -2, so x sorts first.
    /// </summary>
    private class ViolationsComparer : IComparer<IViolation>
    {
        public int Compare(IViolation? x, IViolation? y)
        {
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;

            int result = y.DM_ErrorLevel() - x.DM_ErrorLevel();
            if (result != 0) return result;

            var xSuppressed = x.DM_IsSuppressed();
            if (xSuppressed != y.DM_IsSuppressed()) return xSuppressed ? 1 : -1;

            return AlphaNumericComparatorFast.CompareStr(x.DM_DetailString(), y.DM_DetailString());
        }
    }

    protected abstract string GetProjectFilePath();
    
    /// <summary>
    /// Returns 0 without clearing anything when the document has no handle or no project is
    /// available. It collects one entry per related object whose sch handle starts with the
    /// document handle, compared ignoring case. It skips related documents and projects, NoReport
    /// violations and NavigatorContentChanged violations. The return value counts entries, so one
    /// violation with two matching objects counts 2.
    /// </summary>
    public int PopulateSchematicObjectsErrorFields(string documentPath)
    {
        var docHandle = GetDocumentHandle(documentPath);

        if (string.IsNullOrEmpty(docHandle))
        {
            return 0;
        }

        var originalProject = GetOriginalProject();

        if (originalProject == null)
        {
            return 0;
        }

        var violationsCopy = CreateCopy();

        var violationsWithHandle = new List<(string Handle, TErrorKind ErrorKind, bool IsSurpressed)>();

        foreach (var violation in violationsCopy.Where(v => v.DM_ErrorLevel() != TErrorLevel.eErrorLevelNoReport && v.DM_ErrorKind() != TErrorKind.eErrorKind_NavigatorContentChanged))
        {
            for (int k = violation.DM_RelatedObjectCount(), i = 0; i < k; i++)
            {
                var relatedObj = violation.DM_RelatedObjects(i);

                if (relatedObj.DM_ObjectKind() is (TWorkspaceObjectId.eWorkspaceObject_Document or TWorkspaceObjectId.eWorkspaceObject_Project))
                {
                    continue;
                }

                var relatedObjHandle = relatedObj.DM_SchHandle();
                
                if (!string.IsNullOrEmpty(relatedObjHandle) && relatedObjHandle.StartsWith(docHandle, StringComparison.OrdinalIgnoreCase))
                {
                    violationsWithHandle.Add((relatedObjHandle, violation.DM_ErrorKind(), violation.DM_IsSuppressed()));
                }
            }
        }

        // The guard lives until the method returns, covering both the clear and every update below
        // it.
        using var _ = new GraphicallyInvalidateGuard(originalProject, documentPath);

        // Clearing first removes error fields left by violations that no longer exist, before the
        // current ones are written.
        originalProject.DM_ClearSchematicObjectsErrorFields(docHandle);

        foreach (var (violationHandle, violationErrorKind, violationIsSuppressed) in violationsWithHandle)
        {
            originalProject.DM_UpdateSchObjectErrorFields(violationHandle, violationErrorKind, violationIsSuppressed);
        }
        
        return violationsWithHandle.Count;
    }

    protected abstract string GetDocumentHandle(string documentPath);

    protected abstract RT_Workspace.IProject GetOriginalProject();

    public void DocumentChanged(string documentPath)
    {
        PopulateSchematicObjectsErrorFields(documentPath);
    }


    /// <summary>
    /// Guards Violations in AddViolation, CreateCopy, ClearViolations and Sort.
    /// </summary>
    private readonly object syncObj = new();
    private List<IViolation> Violations { get; } = new();
}
