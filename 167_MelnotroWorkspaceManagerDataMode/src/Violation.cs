/*
 * A violation record attached to a document. It stores the error kind, the compilation stage at
 * construction time, and related objects wrapped as records. AddToViolationManager is the path
 * from a built violation to its project. It works out suppression, fills ErrorDetails, flags
 * related schematic objects under a read lock, and then registers the violation unless a partial
 * compile is running. Related objects must be added before that call, because the list is read
 * only then.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using EDP;
using Rt_ClientServerInterface;
using Rt_Schematic;
using RT_Workspace;
using WS_Interfaces;

using P_AMGS;
using PnPSupport;
using rt_basic;
using Rt_Core;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation : Connective
{
public TErrorKind ErrorKind { get; protected set; }
public Connective Document { get; }
public TCompilationStage CompilationStage { get; }
public ConnectiveList RelatedObjects { get; private set; }

public bool Suppressed { get; private set; }

public string ErrorDetails { get; set; }
public string Stamp { get; set; }

//..............................................................................................

public Violation(Connective aDocument, TErrorKind aErrorKind) 
    : base(aDocument)
{
    ObjectKind = TWorkspaceObjectId.eIdViolation;
    ErrorKind = aErrorKind;
    Document = aDocument;
    // A snapshot of the global stage at construction; later stage changes do not affect it.
    CompilationStage = BasicUtils.GV_CurrentCompilationStage;
    RelatedObjects = new ConnectiveList(aDocument);
}

protected override IAdapter DoCreateAdapter() 
{ 
    return new ViolationAdapter(this); 
}

//..............................................................................................

public virtual string GetState_ErrorDetails()
{
    return string.Empty;
}

public bool AddToViolationManager()
{
    // Suppression is worked out first so that the error-flag update below uses the current value.
    Suppressed = IsSuppressed();

    // Get ErrorDetails before adding to the Violation Manager so the error
    // messages are available in the Messages panel when the compilation is
    // complete.
    ErrorDetails = GetState_ErrorDetails();

    // OwnerDocument may be null, in which case the project lookup falls through to GetProject.
    SourceDocument doc = (SourceDocument)OwnerDocument;
    Project proj = (Project)doc?.Project;

    // If this is a component document, the OwnerDocument is a 'model document'
    // and the Project argument is needed.
    // This is running during compilation, doc.Project is not ready yet.
    proj ??= (Project)GetProject();

    // Without a project, nothing is flagged or registered.
    if (proj is null)
    {
        return false;
    }

    // Flags are updated only for legal kinds that are reported. Registration below is independent
    // of this test, so unreported kinds are still added to the manager.
    if (ErrorIsLegalForProjectKind(ErrorKind, proj.ObjectKind) && proj.ErrorLevels[(int)ErrorKind] != TErrorLevel.eErrorLevelNoReport)
    {
        //
        // Update the SCH Objects error flags
        //
        proj.DataModel.BeginRead();
        try
        {
            for (int i = 0, count = RelatedObjects.Count; i < count; i++)
            {
                var item = (Connective)RelatedObjects[i];
                //
                // RelatedObjects may contain component Classes
                //
                if (item is not null && !string.IsNullOrEmpty(item.SchHandle()))
                {
                    proj.UpdateSchObjectErrorFields(item.SchHandle(), ErrorKind, Suppressed);
                }
            }
        }
        finally
        {
            // Always releases the read lock, even if a flag update throws.
            proj.DataModel.EndRead();
        }
    }

    //
    // Only register the violation with the manager if we are not doing
    // a partial compile.
    //
    if (doc is null ||
       (!doc.RunningScrapCompile && !doc.RunningCompOnlyCompile))
    {
        if (proj.ViolationManager.AddViolation(this))
            return true;
    }
    return false;
}

public virtual void AddRelatedObject(Connective aConnective)
{
    // Entries added here carry true, while NoERC directives are added with false.
    RelatedObjects.Add(new ViolationRecord(aConnective, this, true));
}

protected virtual bool IsSuppressed()
{
    // Any single suppressed record suppresses the whole violation; an empty list gives false.
    for (int i = 0, count = RelatedObjects.Count; i < count; i++)
    {
        if (((ViolationRecord)RelatedObjects[i]).IsSuppressed)
        {
            return true;
        }
    }

    return false;
}

protected virtual Connective GetProject()
{
    return GetProject(Document);
}

public virtual TErrorLevel ErrorLevel()
{
    var proj = (Project)GetProject();
    // Falls back to NoReport when no project is found.
    return proj?.ErrorLevels[(int)ErrorKind] ?? TErrorLevel.eErrorLevelNoReport;
}

//..............................................................................................

protected void AddRelatedObjectsFromAnotherList(ConnectiveList anotherList)
{
    anotherList.ForEach(item =>
    {
        if (item is Connective connective)
        {
            AddRelatedObject(connective);
        }
    });
}

public static TErrorLevel GetReportingLevelForConnection(Connective connective, TConnectionCode connectionCode1, TConnectionCode connectionCode2)
{
    ViolationManager manager = GetViolationManager(connective);
    if (manager is not null)
    {
        // The manager is only a presence test; the level is read from the project's connection
        // matrix indexed by both codes.
        return GetProject(connective).ErrorLevelsForConnections[(int)connectionCode1, (int)connectionCode2];
    }
    else
    {
        // With no manager, connection problems default to Error.
        return TErrorLevel.eErrorLevelError;
    }
}

public virtual bool IsNoERCASuppressor(Directive aDirective)
{
    var dse = (DirectiveSCHEntity)aDirective.SCHEntity;
    if (dse is not null && dse.IsNoERC)
    {
        var errorKindSet = BasicUtils.ErrorKindSetFromString(dse.StrErrorKindSetToSuppress);
        // True only for an active NoERC directive whose suppression set includes this violation's
        // kind.
        return errorKindSet.ContainsValue(ErrorKind)?true:false;
    }

    return false;
}

private static ViolationManager GetViolationManager(Connective connective)
{
    ViolationManager manager = null;
    SourceDocument doc = (SourceDocument)connective.OwnerDocument;
    if (doc is not null)
    {
        Project proj = (Project)doc.Project;
        if (proj is not null)
        {
            manager = proj.ViolationManager;
        }
    }
    return manager;
}

public static string StringFromLocation(TLocation aLocation)
{
    // Integer division truncates, so 250000 gives 2 and 199999 gives 1.
    return "(" + (aLocation.X / 100000) + "," + (aLocation.Y / 100000) + ")";
}

//..............................................................................................

public void AddNoERCToRelatedObjects(Directive aDirective)
{
    //
    // Skip anonymous Directives.
    //
    if (string.IsNullOrEmpty(aDirective.SchHandle()))
    {
        return;
    }
    //
    // Do not add aDirective twice.
    //
    for (int i = 0, count = RelatedObjects.Count; i < count; i++)
    {
        // Directives are matched by schematic handle.
        if (StringUtils.SameText(((Connective)RelatedObjects[i]).SchHandle(), aDirective.SchHandle()))
        {
            return;
        }
    }
    RelatedObjects.Add(new ViolationRecord(aDirective, this, false));
}

//..............................................................................................

public override string GetState_TreeDescriptorString()
{
    return WorkspaceUtils.GetViolationTypeDescription(ErrorKind);
}

private static bool ErrorIsLegalForProjectKind(TErrorKind errorKind, TWorkspaceObjectId projectKind)
{
    // Library and board-level projects reject two kinds; project, free-document and FSM kinds
    // reject four flattened or scrap kinds; everything else is legal.
    if (projectKind is TWorkspaceObjectId.eIdProjectLibrary
                    or TWorkspaceObjectId.eIdProjectBoardLevel)
    {
        if (errorKind is TErrorKind.eTooManyUsedPinPositions
                      or TErrorKind.eNoModelMappingForPin)
        {
            //
            // These are fatal errors encountered while integrating
            // the component. There is already a check for this in the 
            // Source Document checking code - but the component document
            // check calls this as well - in which case we want to ignore
            // it.
            //
            return false;
        }
    }
    if ((projectKind is TWorkspaceObjectId.eWorkspaceObject_Project
                     or TWorkspaceObjectId.eIdProjectFreeDocuments
                     or TWorkspaceObjectId.eIdDocumentFSM) &&
       (errorKind is TErrorKind.eFlattenedDesignComponentMissingLibRef
                  or TErrorKind.eFlattenedDesignComponentNotInDatabase
                  or TErrorKind.eFlattenedDesignComponentHasDifferentLibRef
                  or TErrorKind.eScrapDatabaseComponentPartsMismatch))
    {
        return false;
    }
    return true;
}

//..............................................................................................

private static Project GetProject(Connective connective)
{
    // Uses the connective itself when it is a SourceDocument, otherwise its owner document, and
    // returns null when neither is available.
    SourceDocument doc = connective as SourceDocument ?? (SourceDocument)connective.OwnerDocument;
    return (Project)doc?.Project;
}

}
