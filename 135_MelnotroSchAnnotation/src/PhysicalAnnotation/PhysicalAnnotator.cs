/*
 * Builds and keeps the physical annotation state of a project: logical parts read from the
 * annotatable schematic sheets, physical parts read from the project's physical documents and
 * linked to their logical parts, and physical components that group those physical parts.
 * Initialize or InitializeForOnePart must run first, because they set the project, fill the part
 * lists, set the naming format and load the per-document options that every other method reads.
 * Each annotate or reset method runs one logical pass through LogicalAnnotatorHelper while device
 * sheets are switched off, then pushes changed logical designators down to the linked physical
 * parts. RebuildPhysicalComponents regroups the physical parts and hands out global indices.
 * Finish turns the changes into modifications in the change manager, checks or shows them, and
 * after any action is performed rewrites the designator records of the annotation file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Annotation.LogicalAnnotation;
using Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using DMObjectInteraction.Interfaces;
using RT_Annotation;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_Workspace;
using rt_basic;
using Utils = DXP.Utils;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation;

public class PhysicalAnnotator : IPhysicalAnnotator
{
    /// <summary>
    /// Read from the project on every access, so it needs the project set by Initialize or
    /// InitializeForOnePart.
    /// </summary>
    public IAnnotateOptions AnnotateOptions => project.DM_GetAnnotationOptions();

    public IReadOnlyList<PhysicalPart> PhysicalParts => physicalParts;
    public IReadOnlyList<PhysicalComponent> PhysicalComponents => physicalComponents;
    /// <summary>
    /// Filled by InitializeLogicalAndPhysicalParts, and emptied again by each initialize call
    /// before anything else happens.
    /// </summary>
    private readonly List<LogicalPart> logicalParts = new();
    private readonly List<PhysicalPart> physicalParts = new();
    /// <summary>
    /// Rebuilt from physicalParts by RebuildPhysicalComponents; the initialize methods only empty
    /// it.
    /// </summary>
    private readonly List<PhysicalComponent> physicalComponents = new();

    /// <summary>
    /// NamingFormat is copied from the annotate options during initialization, and
    /// SetPhysicalComponentsGlobalIndex tests it for the $GlobalIndex token.
    /// </summary>
    private readonly PCBComponentsNamingScheme pcbComponentsNamingScheme = new();
    /// <summary>
    /// This instance is separate from the back-annotate scheme added to physicalNamingSchemes in
    /// the constructor.
    /// </summary>
    private readonly PhysicalBackAnnotateScheme backAnnotateNamingScheme = new();
    private readonly List<PhysicalNamingScheme> physicalNamingSchemes = new();
    /// <summary>
    /// Holds one options object per physical document, keyed by the document object;
    /// LoadPhysicalDocumentOptions fills it and SavePhysicalDocumentOptions writes it back to the
    /// project.
    /// </summary>
    private Dictionary<IDocument, IDocumentAnnotationOptions> physicalDocumentInfo = new();

    private readonly IDMObjectHelper dmObjectHelper;
    private readonly ICrossProbeHelper crossProbeHelper;
    private IProject project;
    private IDocument focusedDocument;
    private IXPLabel statusLabel;

    public PhysicalAnnotator(IDMObjectHelper dmObjectHelper, ICrossProbeHelper crossProbeHelper)
    {
        this.dmObjectHelper = dmObjectHelper;
        this.crossProbeHelper = crossProbeHelper;

        // The order of insertion sets the indices that GetPhysicalNamingScheme serves: 0 is the
        // legacy scheme, 1 the index scheme and 2 the back-annotate scheme.
        physicalNamingSchemes.Add(new PhysicalLegacyScheme());
        physicalNamingSchemes.Add(new PhysicalIndexScheme(dmObjectHelper));
        physicalNamingSchemes.Add(new PhysicalBackAnnotateScheme());
    }

    /// <summary>
    /// The lists are emptied before the validity checks, so a false return leaves them empty and
    /// the stored project and focused document still replaced.
    /// </summary>
    public bool Initialize(IProject project, IDocument focusedDocument)
    {
        this.project = project;
        this.focusedDocument = focusedDocument;

        physicalParts.Clear();
        logicalParts.Clear();
        physicalComponents.Clear();

        bool isValidToAnnotate = false;
        // A board-level project is usable only when a focused document exists, and only that
        // document is compiled, and only when the project reports it needs compiling.
        if (project.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectBoardLevel)
        {
            isValidToAnnotate = focusedDocument is not null;
            if (isValidToAnnotate && project.DM_NeedsCompile())
                project.DM_CompileProjectOrDocument(focusedDocument);
        }
        else
        {
            // Any other project gets an annotation file if it has none and a full compile, and is
            // usable only if that compile leaves a top-level physical document.
            project.DM_GetAnnotationManager().EnsureAnnotationFileExists(project.DM_ProjectFullPath());
            project.DM_MainCompile(TCompileMode.eCompile_All, null, true, true);
            isValidToAnnotate = project.DM_TopLevelPhysicalDocument() is not null;
        }

        if (!isValidToAnnotate)
            return false;

        // Parts are read only after the compile above, so they reflect the compiled state.
        InitializeLogicalAndPhysicalParts();

        pcbComponentsNamingScheme.NamingFormat = AnnotateOptions.GetPhysicalNamingFormat();

        LoadPhysicalDocumentOptions();

        return true;
    }

    public void SetStatusLabel(IXPLabel label)
    {
        statusLabel = label;
    }

    /// <summary>
    /// Copies the saved option for each physical document, found by its physical instance unique-ID
    /// path and file name, into that document's own options object, and records the object in
    /// physicalDocumentInfo.
    /// </summary>
    public void LoadPhysicalDocumentOptions()
    {
        physicalDocumentInfo.Clear();

        //get the saved options
        int orderMax = 0;
        for (int i = 0; i < project.DM_PhysicalDocumentCount(); i++)
        {
            IDocument doc = project.DM_PhysicalDocuments(i);
            IPhysicalAnnotateOptions option = project.DM_GetAnnotationOptions().FindPhysicalAnnotateOption(dmObjectHelper.Document_PhysicalInstanceUniqueIdPath(doc), doc.DM_FileName());
            IDocumentAnnotationOptions docOptions = doc.DM_AnnotationOptions();

            if (option is not null)
            {
                docOptions.SetAnnotationStartValue(option.GetIndexStartValue());
                docOptions.SetAnnotationSuffix(option.GetSuffix());
                docOptions.SetAnnotationEnabled(option.GetIsEnabled());
                docOptions.SetAnnotationScope(option.GetSelectionScope());
                docOptions.SetAnnotationIndexControlEnabled(option.GetIndexEnabled());
                docOptions.SetAnnotationOrder(option.GetOrder());

                // orderMax ends as the highest saved order, or 0 when nothing is saved, and is the
                // base for the second loop.
                if (orderMax < option.GetOrder())
                    orderMax = option.GetOrder();
            }

            // Dictionary.Add throws if the same document object is returned twice by the project.
            physicalDocumentInfo.Add(doc, docOptions);
        }

        //documents without a saved order are appended after the highest saved order
        for (int i = 0; i < project.DM_PhysicalDocumentCount(); i++)
        {
            IDocument doc = project.DM_PhysicalDocuments(i);
            // Only a negative order counts as unset; such documents are numbered in document order
            // after orderMax. For example, saved orders 2 and 5 plus two unset documents give
            // those documents 6 and 7; with nothing saved they get 1 and 2.
            if (physicalDocumentInfo[doc].GetAnnotationOrder() < 0)
                physicalDocumentInfo[doc].SetAnnotationOrder(++orderMax);
        }
    }

    /// <summary>
    /// All saved physical options are cleared first, so the stored set afterwards is exactly the
    /// entries of physicalDocumentInfo, including any added through AddPhysicalDocumentInfo.
    /// </summary>
    public void SavePhysicalDocumentOptions()
    {
        IAnnotateOptions options = project.DM_GetAnnotationOptions();
        options.ClearAllPhysicalAnnotateOptions();

        foreach (var pair in physicalDocumentInfo)
        {
            IDocument doc = pair.Key;
            IDocumentAnnotationOptions docOptions = pair.Value;

            options.AddPhysicalAnnotateOption(dmObjectHelper.Document_PhysicalInstanceUniqueIdPath(doc), doc.DM_FileName(),
                docOptions.GetAnnotationEnabled(), docOptions.GetAnnotationScope(), docOptions.GetAnnotationOrder(), docOptions.GetAnnotationIndexControlEnabled(),
                docOptions.GetAnnotationStartValue(), docOptions.GetAnnotationSuffix());
        }
    }

    public IProject GetProject()
    {
        return project;
    }

    public IDocument GetFocusedDocument()
    {
        return focusedDocument;
    }

    public IAnnotateOptions GetAnnotateOptions()
    {
        return AnnotateOptions;
    }

    public IPCBComponentsNamingScheme GetPCBComponentsNamingScheme()
    {
        return pcbComponentsNamingScheme;
    }

    public IAnnotationNamingScheme GetBackAnnotateNamingScheme()
    {
        return backAnnotateNamingScheme;
    }

    public int GetPhysicalNamingSchemeCount()
    {
        return physicalNamingSchemes.Count;
    }

    public IAnnotationNamingScheme GetPhysicalNamingScheme(int index)
    {
        return physicalNamingSchemes[index];
    }

    public int GetPhysicalPartsCount()
    {
        return physicalParts.Count;
    }

    public IPhysicalPart GetPhysicalPart(int index)
    {
        return physicalParts[index];
    }

    public int GetLogicalPartsCount()
    {
        return logicalParts.Count;
    }

    public ILogicalPart GetLogicalPart(int index)
    {
        return logicalParts[index];
    }

    public int GetPhysicalComponentsCount()
    {
        return physicalComponents.Count;
    }

    public IPhysicalComponent GetPhysicalComponent(int index)
    {
        return physicalComponents[index];
    }

    /// <summary>
    /// When the document has no entry, TryGetValue sets the ref argument to null and the method
    /// returns false.
    /// </summary>
    public bool TryGetPhysicalDocumentInfo(IDocument argDocument, ref IDocumentAnnotationOptions argDocumentOptions)
    {
        return physicalDocumentInfo.TryGetValue(argDocument, out argDocumentOptions);
    }

    public void AddPhysicalDocumentInfo(IDocument argDocument, IDocumentAnnotationOptions argDocumentOptions)
    {
        // Dictionary.Add throws when the document already has an entry, for example after
        // LoadPhysicalDocumentOptions has loaded it.
        physicalDocumentInfo.Add(argDocument, argDocumentOptions);
    }

    public ISheetList GetOrderedAnnotatableLogicalDocuments()
    {
        // A new sheet list is built on each call from the current project and focused document.
        return AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
    }

    /// <summary>
    /// Returns false without creating any modification when nothing differs from the original
    /// designators. Otherwise logical modifications are generated before physical ones, and the
    /// result comes from the change manager's HasPerformedAction.
    /// </summary>
    public bool Finish(bool showECO, IChangeManager changeManager)
    {
        if (CountChangesFromOriginal() == 0)
        {
            Utils.ShowInfo("No changes were made to Project : " + project.DM_ProjectFileName(),"");
            return false;
        }

        foreach (var logicalPart in logicalParts)
            logicalPart.GenerateECO(changeManager);

        foreach (var physicalPart in physicalParts)
            physicalPart.GenerateECO(changeManager);

        // With showECO the change manager's own dialog decides what is applied; otherwise each
        // modification is checked here first.
        if (showECO)
            changeManager.DoEditProperties();
        else
        {
            int numberToChange = 0;
            int numberCannotChange = 0;
            int numberChanges = changeManager.GetModificationCount();
            for (int index = 0; index < numberChanges; ++index)
            {
                IModification eco = changeManager.GetModification(index);

                // Modifications that do not support the action are skipped: they get no status and
                // are counted in neither total.
                if (!eco.ECO_Action(TECO_Mode.eECO_CheckSupportForAction))
                    continue;

                if (eco.ECO_Action(TECO_Mode.eECO_ValidateAction))
                {
                    ++numberToChange;
                    eco.SetStatus(TModificationStatus.eStatusPassedVerification);
                }
                else
                {
                    ++numberCannotChange;
                    eco.SetStatus(TModificationStatus.eStatusFailedVerification);
                }
            }
            // A single failed validation stops automatic application and opens the change
            // manager's dialog instead, so nothing is performed here in that case.
            if (numberCannotChange != 0)
            {
                Utils.ShowError("Failed To Apply Designator Changes" + Environment.NewLine + Environment.NewLine + numberCannotChange + " Changes could not be applied","");
                changeManager.DoEditProperties();
            }
            else if (Utils.ConfirmNoYesWithCaption("Confirm Designator Changes", "There are " + numberToChange + " Designators Requiring Update" + Environment.NewLine + Environment.NewLine + @"Proceed With Changes?"))
                changeManager.PerformActions();
        }

        // If the user declines the confirmation, PerformActions is never called here, and the
        // result is whatever HasPerformedAction reports.
        bool ret = changeManager.HasPerformedAction();

        if (ret)
        {
            // The annotation file is rewritten, and the project marked modified, only after an
            // action has actually been performed.
            CleanupAnnotationFile();
            project.DM_SetModified();
        }

        return ret;
    }

    /// <summary>
    /// Logical parts come from every part on the sheets of the sheet list, each with that sheet's
    /// annotation options. Inferred parts are skipped both here and for physical documents.
    /// </summary>
    private void InitializeLogicalAndPhysicalParts()
    {
        SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
        foreach (var sheetInfo in sheetList)
        {
            for (int i = 0; i < sheetInfo.GetDocument().DM_PartCount(); i++)
            {
                IPart part = sheetInfo.GetDocument().DM_Parts(i);
                if (part.DM_IsInferredObject())
                    continue;

                logicalParts.Add(new LogicalPart(part, project, sheetInfo.GetDocumentAnnotationOptions(), dmObjectHelper));
            }
        }

        for (int i = 0, nPhysical = project.DM_PhysicalDocumentCount(); i < nPhysical; i++)
        {
            IDocument physicalDocument = project.DM_PhysicalDocuments(i);
            // A physical document takes part only when its logical document's ID matches, ignoring
            // case, a document in the sheet list; others add no physical parts.
            SheetInfo found = sheetList.Find(sheetInfo =>
                String.Equals(sheetInfo.GetDocument().DM_DocumentID(), physicalDocument.DM_LogicalDocument().DM_DocumentID(), StringComparison.OrdinalIgnoreCase));
            if (found is not null)
            {
                for (int j = 0; j < physicalDocument.DM_PartCount(); j++)
                {
                    IPart part = physicalDocument.DM_Parts(j);
                    if (part.DM_IsInferredObject())
                        continue;

                    var physicalPart = new PhysicalPart(project, part, physicalDocument.DM_AnnotationOptions(), dmObjectHelper, crossProbeHelper);
                    physicalParts.Add(physicalPart);

                    // A physical part with no matching logical part stays in physicalParts but is
                    // linked to nothing, so logical changes never reach it through
                    // PushChangesToPhysicalParts.
                    var logicalPart = FindLogicalPart(physicalPart.OwnerDocument.DM_LogicalDocument(), physicalPart.OrigLogicalDesignator, physicalPart.UniqueIdName);
                    if (logicalPart is not null)
                        logicalPart.AddPhysicalPart(physicalPart);
                }
            }
        }
    }

    /// <summary>
    /// Every logical part backs up its current state before a pass. Annotation is then switched off
    /// on every device sheet, and only the sheets that had it on are listed so that post-processing
    /// can switch those back on. When the project is not an IProjectProperties, no sheet is touched
    /// and the list stays empty.
    /// </summary>
    private void AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets)
    {
        saveEnableDeviceSheets = new List<IDocument>();
        logicalParts.ForEach(logicalPart => logicalPart.BackupCurrentState());

        IProjectProperties projectProperties = project as IProjectProperties;
        if (projectProperties is not null)
        {
            int nDeviceSheet = projectProperties.DM_DeviceSheetCount();
            for (int i = 0; i < nDeviceSheet; i++)
            {
                IDocument deviceSheet = projectProperties.DM_DeviceSheets(i);
                if (deviceSheet.DM_AnnotationOptions().GetAnnotationEnabled())
                    saveEnableDeviceSheets.Add(deviceSheet);

                deviceSheet.DM_AnnotationOptions().SetAnnotationEnabled(false);
            }
        }
    }

    /// <summary>
    /// Called from finally blocks, so device sheets get their annotation switched back on even when
    /// the pass throws. Both counts are taken from the flags each logical part reports after the
    /// pass.
    /// </summary>
    private void AnnotateLogicalPostProcess(List<IDocument> saveEnableDeviceSheets, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        saveEnableDeviceSheets.ForEach(deviceSheet => deviceSheet.DM_AnnotationOptions().SetAnnotationEnabled(true));

        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        foreach (var logicalPart in logicalParts)
        {
            if (logicalPart.HasChangedFromPrevious)
                changeCountFromPrevious++;

            if (logicalPart.HasChangedFromOriginal)
                changeCountFromOriginal++;
        }
    }

    /// <summary>
    /// Records which logical parts currently hold each lock, so a forced pass can change the locks
    /// and put them back.
    /// </summary>
    private void BackupLogicalLocks(out List<LogicalPart> designatorLockedParts, out List<LogicalPart> partIdLockedParts)
    {
        designatorLockedParts = new();
        partIdLockedParts = new();
        foreach (var logicalPart in logicalParts)
        {
            if (logicalPart.DesignatorLocked)
                designatorLockedParts.Add(logicalPart);

            if (logicalPart.PartIDLocked)
                partIdLockedParts.Add(logicalPart);
        }
    }

    /// <summary>
    /// All locks are cleared first and then only the recorded ones set again, so a lock switched on
    /// during the pass does not survive.
    /// </summary>
    private void RestoreLogicalLocks(List<LogicalPart> designatorLockedParts, List<LogicalPart> partIdLockedParts)
    {
        foreach (var logicalPart in logicalParts)
        {
            logicalPart.DesignatorLocked = false;
            logicalPart.PartIDLocked = false;
        }

        designatorLockedParts.ForEach(logicalPart => logicalPart.DesignatorLocked = true);
        partIdLockedParts.ForEach(logicalPart => logicalPart.PartIDLocked = true);
    }

    /// <summary>
    /// Gathers every non-inferred part of all physical documents in document order and asks the
    /// annotation manager for the matching designator records.
    /// </summary>
    private void CleanupAnnotationFile()
    {
        IAnnotationManager annotationManager = project.DM_GetAnnotationManager();

        List<IPart> allParts = new List<IPart>();
        for (int i = 0; i < project.DM_PhysicalDocumentCount(); i++)
        {
            IDocument doc = project.DM_PhysicalDocuments(i);
            for (int j = 0; j < doc.DM_PartCount(); j++)
            {
                IPart part = doc.DM_Parts(j);
                if (part.DM_IsInferredObject())
                    continue;

                allParts.Add(part);
            }
        }

        var safeList = Melnotro.Edp.Classes.Utils.SafeInterfaceList.FromEnumerable(allParts);
        var records = annotationManager.MatchDesignatorRecordToParts(safeList).GetEnumerable<IDesignatorRecord>().ToList();
        // Records are paired with parts by position, and the loop stops at the shorter of the two
        // lists.
        for (int i = 0; i < allParts.Count && i < records.Count; i++)
        {
            IPart part = allParts[i];
            IDesignatorRecord record = records[i];

            // A null entry means no record for that part; the part is left without one.
            if (record is null)
                continue;

            // A record is rewritten when any of its five fields (logical designator, part ID,
            // document name, channel name, unique ID) differs from the part's current new values.
            if (record.GetLogicalDesignator() != part.DM_NewDesignator() ||
                record.GetLogicalPartID() != part.DM_NewPartId() ||
                record.GetDocumentName() != part.DM_OwnerDocument().DM_FileName() ||
                record.GetChannelName() != part.DM_OwnerDocument().DM_PhysicalRoomName() ||
                record.GetUniqueID() != part.DM_UniqueId()
                )
                annotationManager.UpdateDesignatorRecord(record, part.DM_NewDesignator(), part.DM_NewPartId(),
                    part.DM_OwnerDocument().DM_FileName(), part.DM_OwnerDocument().DM_PhysicalRoomName(),
                    part.DM_UniqueId());
        }

        // The keep set holds the unique IDs of the matched records, read after the updates above;
        // every other stored record is removed.
        HashSet<string> toKeepRecordNames = records.Where(record => record is not null).Select(record => record.GetUniqueID()).ToHashSet();
        // Records are walked from the end while they are being removed, so no entry shifts into
        // a slot that has not been visited yet.
        for (int i = annotationManager.GetDesignatorRecordCount() - 1; i >= 0; i--)
        {
            IDesignatorRecord eachRecord = annotationManager.GetDesignatorRecords(i);
            
            if (eachRecord is null)
                continue;

            if (!toKeepRecordNames.Contains(eachRecord.GetUniqueID()))
                annotationManager.RemoveDesignatorRecord(eachRecord);
        }

        // The cleaned record set is written to the annotation file at the project path.
        annotationManager.SaveToAnnotationFile(project.DM_ProjectFullPath());
    }

    /// <summary>
    /// Linear search that returns the first match, or null when no logical part qualifies.
    /// </summary>
    private LogicalPart FindLogicalPart(IDocument logicalDocument, string origDesignator, string uniqueIdName)
    {
        foreach (var logicalPart in logicalParts)
        {
            // The logical part is required to belong to the given logical document. Designator
            // and unique ID name are compared without regard to case.
            if (Equals(logicalDocument, logicalPart.OwnerDocument) &&
                String.Equals(origDesignator, logicalPart.OrigDesignator, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(uniqueIdName, logicalPart.UniqueIDName, StringComparison.OrdinalIgnoreCase))
                return logicalPart;
        }

        return null;
    }

    /// <summary>
    /// A component matches only when both new designators equal the given ones ignoring case, the
    /// component does not already hold this part ID, its max part count equals partsCount, and its
    /// owner document and the given document's logical document agree on being a device sheet. For
    /// device sheets the component's owner path must also equal the given document's full path. For
    /// example, the two parts of a two-part U1 join one component, while a second part 1 of U1
    /// starts a new component.
    /// </summary>
    public IPhysicalComponent FindPhysicalComponent(string newLogicalDesignator, string newPhysicalDesignator, int partId, int partsCount,
        IDocument physicalOwnerDocument)
    {
        foreach (var physicalComponent in physicalComponents)
        {
            if (String.Equals(newLogicalDesignator, physicalComponent.NewLogicalDesignator, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(newPhysicalDesignator, physicalComponent.NewPhysicalDesignator, StringComparison.OrdinalIgnoreCase) &&
                !physicalComponent.ContainsPartId(partId) &&
                physicalComponent.OrigLogicalMaxPartCount == partsCount &&
                dmObjectHelper.Document_IsDeviceSheet(physicalComponent.OwnerDocument) == dmObjectHelper.Document_IsDeviceSheet(physicalOwnerDocument.DM_LogicalDocument()) &&
                (!dmObjectHelper.Document_IsDeviceSheet(physicalOwnerDocument.DM_LogicalDocument()) || String.Equals(physicalComponent.OwnerDocumentPath, physicalOwnerDocument.DM_FullPath(), StringComparison.OrdinalIgnoreCase)))
                return physicalComponent;
        }

        return null;
    }

    /// <summary>
    /// Returns the first component whose new physical designator matches ignoring case, or null.
    /// </summary>
    public IPhysicalComponent FindPhysicalComponent(string newPhysicalDesignator)
    {
        foreach (var physicalComponent in physicalComponents)
        {
            if (String.Equals(newPhysicalDesignator, physicalComponent.NewPhysicalDesignator, StringComparison.OrdinalIgnoreCase))
                return physicalComponent;
        }

        return null;
    }

    public void SetPhysicalPartsRoomName()
    {
        // The room name is taken from the owner document at call time, so it follows any later
        // change there only if this is called again.
        foreach (var physicalPart in physicalParts)
            physicalPart.RoomName = physicalPart.OwnerDocument.DM_PhysicalRoomName();
    }

    /// <summary>
    /// Does nothing unless the naming format contains the exact, case-sensitive token $GlobalIndex.
    /// </summary>
    public void SetPhysicalComponentsGlobalIndex()
    {
        if (!pcbComponentsNamingScheme.NamingFormat.Contains("$GlobalIndex"))
            return;

        // -11 is passed to BeginCursor as the hourglass cursor, as the constant's name states; the
        // client is optional, so the cursor is skipped when none is registered.
        const int hourglassCursor = -11;
        IClientAPI_Interface client = Base.Utils.IoCProvider.ResolveOptional<IClient>()?.GetClientAPI();
        client?.BeginCursor(hourglassCursor);

        statusLabel?.SetCaption("Computing Global Indices...");
        statusLabel?.Update();

        //---------------
        // Initial check
        //---------------
        HashSet<string> fullNameTaken = new();
        List<PhysicalComponent> toBeGIs = new();

        foreach (PhysicalComponent physicalComponent in physicalComponents)
        {
            // Components outside the annotation scope, or already holding a designator record,
            // keep their names: each name is reserved in fullNameTaken and the global index is
            // cleared.
            if (!physicalComponent.IsInAnnotationScope() || physicalComponent.NewHasDesignatorRecord)
            {
                fullNameTaken.Add(physicalComponent.NewPhysicalDesignator);
                physicalComponent.GlobalIndex = string.Empty;
            }
            else
                toBeGIs.Add(physicalComponent);
        }

        //---------------
        // Main process
        //---------------
        TSortOrder sortOrder = AnnotateOptions.GetGlobalIndexSortOrder();
        TSortLocation sortLocation = AnnotateOptions.GetGlobalIndexSortLocation();
        PhysicalComponentComparer comparer = new PhysicalComponentComparer(sortOrder, sortLocation);

        // Sorting first means components earlier in the chosen order and location receive the
        // lower indices.
        toBeGIs.Sort(comparer);

        Dictionary<string, HashSet<PhysicalPartNameCandidate>> nameCandidatesInRoom = new();
        foreach (PhysicalComponent toBeGI in toBeGIs)
        {
            bool needGI = toBeGI.DocAnnotateOption.GetAnnotationIndexControlEnabled();//sheet
            int nextGlobalIndex = 0;
            // The search starts at the sheet's start value only when index control is on and that
            // value is at least 1; otherwise it starts at 1.
            if (toBeGI.DocAnnotateOption is not null && needGI && toBeGI.DocAnnotateOption.GetAnnotationStartValue() >= 1)//sheet
                nextGlobalIndex = toBeGI.DocAnnotateOption.GetAnnotationStartValue();//sheet
            else
                nextGlobalIndex = 1;
            string suffix = toBeGI.DocAnnotateOption is not null ? toBeGI.DocAnnotateOption.GetAnnotationSuffix() : string.Empty;//sheet
            string nameWithoutGI = toBeGI.PreparePhysicalPartName(pcbComponentsNamingScheme.NamingFormat);

            PhysicalPartNameCandidate newCandidate = new(nameWithoutGI, suffix, nextGlobalIndex);
            // Candidates are grouped by sheet designator. When an equal candidate already exists,
            // TryGetValue returns the stored one, so later components with the same base name
            // share its state.
            HashSet<PhysicalPartNameCandidate> oneRoomNames = nameCandidatesInRoom.GetOrAddNew(toBeGI.SheetDesignator);

            if (!oneRoomNames.TryGetValue(newCandidate, out PhysicalPartNameCandidate tempCandidate))
            {
                oneRoomNames.Add(newCandidate);
                tempCandidate = newCandidate;
            }

            // With index control off, the search starts from the shared candidate's
            // RecentGlobalIndex instead of the value chosen above.
            nextGlobalIndex = needGI ? nextGlobalIndex : tempCandidate.RecentGlobalIndex;

            // HashSet.Add both tests and reserves a name. For example, starting at 1 with the
            // names for 1 and 2 already taken, the loop settles on 3. A candidate without a global
            // index skips the loop and reserves nothing.
            if (tempCandidate.HasGlobalIndex)
                while (true)
                {
                    string eachName = tempCandidate.GetNameWithGlobalIndex(nextGlobalIndex);//sheet and room
                    if (fullNameTaken.Add(eachName))
                        break;

                    nextGlobalIndex++;
                }

            //---------------------assigning------------------------------
            toBeGI.GlobalIndex = $"{nextGlobalIndex}{suffix}";
            toBeGI.SetNewPhysicalDesignator_Channel(nameWithoutGI);//sheet
            toBeGI.ResetNewPhysicalDesignator();
        }

        // The status caption and the cursor are restored only when the loop finishes normally.
        statusLabel?.SetCaption(string.Empty);
        statusLabel?.Update();
        client?.EndCursor();
    }

    /// <summary>
    /// Every physical part is grouped again from scratch by its current new designators, so this
    /// must run after logical changes have been pushed down. Global indices are then recomputed for
    /// the new groups.
    /// </summary>
    public void RebuildPhysicalComponents()
    {
        physicalComponents.Clear();

        foreach (PhysicalPart physicalPart in physicalParts)
        {
            if (FindPhysicalComponent(physicalPart.NewLogicalDesignator, physicalPart.NewPhysicalDesignator, physicalPart.OrigLogicalPartId, physicalPart.OrigLogicalMaxPartCount, physicalPart.OwnerDocument) is not PhysicalComponent physicalComponent)
            {
                physicalComponent =
                    new PhysicalComponent(physicalPart.NewLogicalDesignator, physicalPart.NewPhysicalDesignator);
                physicalComponents.Add(physicalComponent);
            }

            physicalComponent.AddPhysicalPart(physicalPart);
        }

        SetPhysicalComponentsGlobalIndex();
    }

    /// <summary>
    /// Runs an annotation pass on the current sheet list, then pushes the designators of parts
    /// changed since the backup to their physical parts. Post-processing in finally fills both
    /// counts even if the pass throws.
    /// </summary>
    public void AnnotateNewLogical(out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
            LogicalAnnotatorHelper.Annotate_DoAnnotate(project, sheetList, dmObjectHelper);

            foreach (LogicalPart logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    /// <summary>
    /// Same pattern as AnnotateNewLogical, but the helper resets unlocked designators before
    /// annotating.
    /// </summary>
    public void AnnotateUnlockedLogical(out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
            LogicalAnnotatorHelper.Annotate_DoResetAndAnnotate(project, sheetList, dmObjectHelper);

            foreach (LogicalPart logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    public void AnnotateForcedLogical(IInterfaceList parts, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        // The interface list is converted to LogicalPart objects before running the forced pass.
        AnnotateForcedLogical(parts.GetEnumerable<LogicalPart>().ToList(), out changeCountFromPrevious, out changeCountFromOriginal);
    }

    /// <summary>
    /// Locks every logical part and then unlocks only the given ones, so the reset-and-annotate
    /// pass can change only those parts. The original locks are restored in the inner finally,
    /// before changes are pushed to physical parts.
    /// </summary>
    private void AnnotateForcedLogical(IList<LogicalPart> parts, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            BackupLogicalLocks(out List<LogicalPart> designatorLockedParts, out var partIdLockedParts);

            try
            {
                foreach (var logicalPart in logicalParts)
                {
                    logicalPart.DesignatorLocked = true;
                    logicalPart.PartIDLocked = true;
                }

                foreach (var part in parts)
                {
                    part.DesignatorLocked = false;
                    part.PartIDLocked = false;
                }

                SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
                LogicalAnnotatorHelper.Annotate_DoResetAndAnnotate(project, sheetList, dmObjectHelper);
            }
            finally
            {
                RestoreLogicalLocks(designatorLockedParts, partIdLockedParts);
            }

            foreach (var logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    /// <summary>
    /// Same pattern as AnnotateNewLogical, but the helper resets designators instead of annotating.
    /// </summary>
    public void ResetAllLogical(out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
            LogicalAnnotatorHelper.Annotate_DoResetDesignators(project, sheetList, dmObjectHelper);

            foreach (var logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    public void ResetForcedLogical(IInterfaceList parts, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        // The interface list is converted to LogicalPart objects before the forced reset runs.
        ResetForcedLogical(parts.GetEnumerable<LogicalPart>().ToList(), out changeCountFromPrevious, out changeCountFromOriginal);
    }

    /// <summary>
    /// Uses the same lock trick as AnnotateForcedLogical, so only the given parts are reset; every
    /// other part stays locked for the duration of the pass.
    /// </summary>
    public void ResetForcedLogical(IList<LogicalPart> parts, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            BackupLogicalLocks(out List<LogicalPart> designatorLockedParts, out var partIdLockedParts);

            try
            {
                foreach (var logicalPart in logicalParts)
                {
                    logicalPart.DesignatorLocked = true;
                    logicalPart.PartIDLocked = true;
                }

                foreach (var part in parts)
                {
                    part.DesignatorLocked = false;
                    part.PartIDLocked = false;
                }

                SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
                LogicalAnnotatorHelper.Annotate_DoResetDesignators(project, sheetList, dmObjectHelper);
            }
            finally
            {
                RestoreLogicalLocks(designatorLockedParts, partIdLockedParts);
            }

            foreach (var logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    /// <summary>
    /// Same pattern as AnnotateNewLogical, but the helper resets only duplicated designators.
    /// </summary>
    public void ResetDuplicateLogical(out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
            LogicalAnnotatorHelper.Annotate_DoResetDuplicate(project, sheetList, dmObjectHelper);

            foreach (var logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    /// <summary>
    /// Applies a back-annotation from the given was-is file path, using the same pre- and
    /// post-processing as the other passes.
    /// </summary>
    public void BackAnnotateLogical(string wasIsFilePath, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        AnnotateLogicalPreProcess(out List<IDocument> saveEnableDeviceSheets);

        try
        {
            SheetList sheetList = AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument);
            LogicalAnnotatorHelper.Annotate_DoBackAnnotate(project, sheetList, wasIsFilePath, dmObjectHelper);

            foreach (var logicalPart in logicalParts)
            {
                if (logicalPart.HasChangedFromPrevious)
                    logicalPart.PushChangesToPhysicalParts();
            }
        }
        finally
        {
            AnnotateLogicalPostProcess(saveEnableDeviceSheets, out changeCountFromPrevious, out changeCountFromOriginal);
        }
    }

    /// <summary>
    /// The prefix is the leading run of non-digits and the index is everything from the first digit
    /// to the end. For example, R12A gives R and 12A, 12 gives an empty prefix and 12, and R-1
    /// gives R- and 1. Null or empty input leaves both values empty.
    /// </summary>
    public void ExtractPrefixAndIndex(string designator, ref string prefix, ref string index)
    {
        prefix = string.Empty;
        index = string.Empty;

        if (string.IsNullOrEmpty(designator))
            return;

        // Both groups are optional, so the pattern always matches at the start of the string.
        var match = Regex.Match(designator, @"(?<prefix>\D+)?(?<index>\d.*)?", RegexOptions.IgnoreCase);

        if (!match.Success)
            return;

        prefix = match.Groups["prefix"].Value;
        index = match.Groups["index"].Value;
    }

    /// <summary>
    /// Focuses the logical document whose full path equals documentName, ignoring case, and builds
    /// the parts for it. Unlike Initialize, this does not compile.
    /// </summary>
    public void InitializeForOnePart(IProject project, string logicalDesignator, string physicalDesignator, string documentName, string physicalSheetName)
    {
        physicalParts.Clear();
        logicalParts.Clear();
        physicalComponents.Clear();

        this.project = project;

        focusedDocument = null;
        int nLogical = project.DM_LogicalDocumentCount();
        for (int i = 0; i < nLogical; i++)
        {
            IDocument doc = project.DM_LogicalDocuments(i);
            if (String.Equals(doc.DM_FullPath(), documentName, StringComparison.OrdinalIgnoreCase))
            {
                focusedDocument = doc;
                break;
            }
        }

        // When no logical document matches, the method returns with all lists empty and no focused
        // document.
        if (focusedDocument is null)
            return;

        InitializeLogicalAndPhysicalParts();

        pcbComponentsNamingScheme.NamingFormat = AnnotateOptions.GetPhysicalNamingFormat();

        LoadPhysicalDocumentOptions();
    }

    /// <summary>
    /// Sums the logical changes counted by the helper over a fresh sheet list and the physical
    /// parts that report a change from their original values. Finish uses a total of zero to skip
    /// generating modifications.
    /// </summary>
    private int CountChangesFromOriginal()
    {
        int count = LogicalAnnotatorHelper.Annotate_CountChangesFromOriginal(
            AnnotationUtils.CreateSheetList(dmObjectHelper, project, focusedDocument));

        foreach (PhysicalPart physicalPart in physicalParts)
        {
            if (physicalPart.HasChangedFromOriginal())
                count++;
        }

        return count;
    }
}
