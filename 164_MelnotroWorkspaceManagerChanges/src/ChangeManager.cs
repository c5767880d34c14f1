/*
 * Collects the ECO modifications found when comparing projects and performs, validates or reports
 * them. Each CreateECO_* entry point builds one modification and hands it to AddModification,
 * which keeps it only if its owner project has that kind switched on. DoEditProperties shows the
 * change management dialog or, in silent or test mode, calls PerformActions directly, and
 * ExecuteChanges picks between those two. PerformActions opens ECO sessions on the projects and
 * target documents, performs modifications kind by kind in ModificationOrder table order and
 * closes the sessions in reverse. BeginChanges and EndChanges nest through a counter, so nested
 * calls broadcast one begin and one end notification.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using EDP;
using DXP;
using RT_Workspace;
using RT_ClientServerInterface;
using DialogManager.Interfaces;

using Changes.Interfaces;

using Melnotro.Dxp.Classes;

using Melnotro.WorkspaceManager.Core;
using Utils = DXP.Utils;
using RtUtils = DXP.RtUtils;
using RtEdmsUtils = Melnotro.WorkspaceManager.Core.RtEdmsUtils;
using ReportUtils = Melnotro.WorkspaceManager.Core.ReportUtils;

namespace Melnotro.WorkspaceManager.Changes
{
    partial class ChangeManager : IChangeManager, IChangeManager2
    {
        /// <summary>
        /// Separator for report rows and for joining revision GUIDs per vault in WarmUpVaultCache.
        /// </summary>
        private const String Delimiter = "|";

        private IProject project1;    // Comparing these two projects.
        private IProject project2;

        /// <summary>
        /// Holds every accepted modification. It exposes an unsorted list, a Modifications list and
        /// per-kind lookups, which execution, validation and reports read.
        /// </summary>
        public ModificationList Modifications { get; private set; }
        /// <summary>
        /// Only stored and returned through SetCurrentModification and GetCurrentModification;
        /// nothing in this class reads it.
        /// </summary>
        private IModification currentModification;

        /// <summary>
        /// Set in the finally block of PerformActions' ECO phase, so it is true once a run has
        /// reached that phase, even if modifications failed or an exception escaped.
        /// </summary>
        private bool hasPerformedAction;
        private bool displayCompilationErrors;

        /// <summary>
        /// Passed into the change-type modifications (component parameters, component variation,
        /// footprint parameters, object, parameter variation) when they are created.
        /// </summary>
        private IUpdateParameterOptions updateParameterOptions;

        /// <summary>
        /// Nesting depth of BeginChanges and EndChanges; only the 0 to 1 and 1 to 0 transitions
        /// broadcast notifications.
        /// </summary>
        private int updateCount;

        /// <summary>
        /// When true, DoEditProperties performs the modifications without showing the dialog.
        /// </summary>
        private bool silentMode;
        /// <summary>
        /// Created on first use by ChangeManagementForm and reused afterwards.
        /// </summary>
        private IWSM_ChangeManagementDialog changeManagementForm;

        /// <summary>
        /// Read only when the dialog is first created, so changing it later does not reach an
        /// existing dialog.
        /// </summary>
        private bool isApplyMode;

        /// <summary>
        /// isApplyMode is not set here and stays false until SetIsApply is called.
        /// </summary>
        public ChangeManager(IProject aProject1, IProject aProject2,
                IUpdateParameterOptions aUpdateParamOptions, bool aDisplayCompilationErrors)
        {
            this.project1 = aProject1;
            this.project2 = aProject2;
            this.Modifications = new ModificationList();
            this.currentModification = null;
            this.hasPerformedAction = false;
            this.displayCompilationErrors = aDisplayCompilationErrors;
            this.updateParameterOptions = aUpdateParamOptions;
            this.updateCount = 0;
            this.silentMode = false;
            this.changeManagementForm = null;
        }


        #region IChangeManager Members

        public void CreateECO_AddMember(IDocument argTargetDocument, IDMObject argReferenceMember,
            IDMObject argReferenceParent, IDMObject argTargetParent
        )
        {
            Modification_AddMember modification =
                                   new Modification_AddMember(argTargetDocument, argReferenceMember,
                                                              argReferenceParent, argTargetParent);
            AddModification(modification);
        }

        /// <summary>
        /// The kind is overridden before AddModification because the project-level check there
        /// reads GetModificationKind; adding first would test the kind the constructor chose.
        /// </summary>
        public void CreateECO_AddMember_2(IDocument argTargetDocument, IDMObject argReferenceMember,
            IDMObject argReferenceParent, IDMObject argTargetParent, TModificationKind argModificationKind
        )
        {
            Modification_AddMember modification =
                                   new Modification_AddMember(argTargetDocument, argReferenceMember,
                                                              argReferenceParent, argTargetParent);
            modification.SetModificationKind(argModificationKind);
            AddModification(modification);
        }

        public void CreateECO_AddObject(IDocument argTargetDocument, IDMObject argReferenceObject)
        {
            Modification_AddObject modification = new Modification_AddObject(argTargetDocument, argReferenceObject);
            AddModification(modification);
        }

        public void CreateECO_AddParameterVariation(IDocument argTargetDocument, IDMObject argReferenceMember,
            IDMObject argReferenceParent, IDMObject argTargetParent
        )
        {
            Modification_AddParameterVariation modification =
                                               new Modification_AddParameterVariation(argTargetDocument,
                                                    argReferenceMember, argReferenceParent, argTargetParent);
            AddModification(modification);
        }

        public void CreateECO_ChangeComponentParameters(IDocument argTargetDocument,
            TModificationKind argModificationKind, IDMObject argObjectToChange,
            IDMObject argReferenceObject, RT_InterfaceListAdapter.IInterfaceListAdapter argChanges
        )
        {
            // Adapter items are copied into a typed list. An item that is not an
            // IComponentParametersChange becomes a null entry because of the as-cast.
            List<Differences.Interfaces.IComponentParametersChange> paramChanges = 
                new List<Differences.Interfaces.IComponentParametersChange>();

            int changesCount = argChanges.GetCount();
            for (int it = 0; it < changesCount; it++)
            {
                paramChanges.Add(argChanges.Get(it) as Differences.Interfaces.IComponentParametersChange);
            }

            Modification_ChangeComponentParameters modification =
                    new Modification_ChangeComponentParameters(argTargetDocument,
                            argModificationKind, argObjectToChange,
                            argReferenceObject, paramChanges, updateParameterOptions);
            AddModification(modification);
        }

        public void CreateECO_ChangeComponentVariation(IDocument argTargetDocument,
            TModificationKind argModificationKind, IDMObject argObjectToChange,
            IDMObject argReferenceObject)
        {
            Modification_ChangeComponentVariation modification =
                new Modification_ChangeComponentVariation(argTargetDocument,
                        argModificationKind, argObjectToChange, argReferenceObject, updateParameterOptions);
            AddModification(modification);
        }

        public void CreateECO_ChangeFootprintParameters(IDocument argTargetDocument,
            TModificationKind argModificationKind, IDMObject argObjectToChange,
            IDMObject argReferenceObject, RT_InterfaceListAdapter.IInterfaceListAdapter argAffectedParameters
        )
        {
            Modification_ChangeFootprintParameters modification =
                    new Modification_ChangeFootprintParameters(argTargetDocument, argModificationKind,
                            argObjectToChange, argReferenceObject, argAffectedParameters, updateParameterOptions);
            AddModification(modification);
        }

        public void CreateECO_ChangeObject(IDocument argTargetDocument, TModificationKind argModificationKind,
            IDMObject argObjectToChange, IDMObject argReferenceObject
        )
        {
            Modification_ChangeObject modification =
                    new Modification_ChangeObject(argTargetDocument, argModificationKind,
                            argObjectToChange, argReferenceObject, updateParameterOptions);
            AddModification(modification);
        }

        public void CreateECO_ChangeParameterVariation(IDocument argTargetDocument,
            TModificationKind argModificationKind, IDMObject argObjectToChange,
            IDMObject argReferenceObject
        )
        {
            Modification_ChangeParameterVariation modification =
                   new Modification_ChangeParameterVariation(argTargetDocument,
                            argModificationKind, argObjectToChange, argReferenceObject, updateParameterOptions);
            AddModification(modification);
        }

        public void CreateECO_RemoveMember(IDocument argTargetDocument, IDMObject argMemberObject,
            IDMObject argParentObject
        )
        {
            Modification_RemoveMember modification = new Modification_RemoveMember(argTargetDocument,
                 argMemberObject, argParentObject);
            AddModification(modification);
        }

        public void CreateECO_RemoveMember_2(IDocument argTargetDocument, IDMObject argMemberObject,
            IDMObject argParentObject, TModificationKind argModificationKind
        )
        {
            Modification_RemoveMember modification = new Modification_RemoveMember(argTargetDocument,
                 argMemberObject, argParentObject);
            // As in CreateECO_AddMember_2, the kind must be set before AddModification runs its
            // level check.
            modification.SetModificationKind(argModificationKind);
            AddModification(modification);
        }

        public void CreateECO_RemoveObject(IDocument argTargetDocument, IDMObject argObjectToRemove)
        {
            Modification_RemoveObject modification = new Modification_RemoveObject(argTargetDocument, argObjectToRemove);
            AddModification(modification);
        }

        public void CreateECO_RemoveParameterVariation(IDocument argTargetDocument, IDMObject argMemberObject,
            IDMObject argParentObject
        )
        {
            Modification_RemoveParameterVariation modification =
                    new Modification_RemoveParameterVariation(argTargetDocument, argMemberObject, argParentObject);
            AddModification(modification);
        }

        #pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// These DM_ members forward to the methods of the same name above.
        /// </summary>
        public void DM_CreateECO_AddMember(IDocument argTargetDocument, IDMObject argReferenceMember,
            IDMObject argReferenceParent, IDMObject argTargetParent)
        {
            CreateECO_AddMember(argTargetDocument, argReferenceMember, argReferenceParent, argTargetParent);
        }

        public void DM_CreateECO_ChangeObject(IDocument argTargetDocument, TModificationKind argModificationKind,
            IDMObject argObjectToChange, IDMObject argReferenceObject)
        {
            CreateECO_ChangeObject(argTargetDocument, argModificationKind, argObjectToChange, argReferenceObject);
        }

        public void DM_CreateECO_RemoveMember(IDocument argTargetDocument, IDMObject argMemberObject,
            IDMObject argParentObject)
        {
            CreateECO_RemoveMember(argTargetDocument, argMemberObject, argParentObject);
        }

        public void DM_CreateECO_SwapPin(IDocument argTargetDocument, IComponent argTargetComponent,
            INetItem argTargetPin, String argNewPinNumber, String argOldPinNet,
            String argNewPinNet)
        {
            throw new NotImplementedException("DM_CreateECO_SwapPin");
        }
        #pragma warning restore

        public Boolean DM_DoEditProperties()
        {
            return DoEditProperties();
        }

        public Boolean DM_ExecuteChanges(Boolean argIsSilent)
        {
            return ExecuteChanges(argIsSilent);
        }

        public void DM_SetIsApply(Boolean argValue)
        {
            SetIsApply(argValue);
        }

        public void DM_SetProject1(IProject argProject)
        {
            this.project1 = argProject;
        }

        /// <summary>
        /// GetProjectServerDocument prefers this project, so setting it changes which server
        /// document later ECO begin and end notifications target.
        /// </summary>
        public void DM_SetProject2(IProject argProject)
        {
            this.project2 = argProject;
        }

        /// <summary>
        /// Gets the dialog (creating it on first use) and has it set its controls. With no
        /// modifications it shows an info message and returns false. In silent or test mode,
        /// PerformActions runs at once and the result is true whatever PerformActions returned;
        /// otherwise the dialog's Execute result is returned. BeginChanges and EndChanges wrap
        /// everything, so a call nested inside ExecuteChanges broadcasts nothing extra.
        /// </summary>
        public Boolean DoEditProperties()
        {
            Boolean function_result = false;

            BeginChanges();
            try
            {
                // Each guard gets one project's full path, or null when that project is null, and
                // is disposed when the block ends, inside the BeginChanges and EndChanges pair.
                using (new ContinuousCompilationSuspendGuard(project1?.DM_ProjectFullPath(), true))
                using (new ContinuousCompilationSuspendGuard(project2?.DM_ProjectFullPath(), true))
                {
                    IWSM_ChangeManagementDialog changeMgmtForm = ChangeManagementForm();
                    changeMgmtForm.SetState_AllControls();

                    if (!changeMgmtForm.HasModifications())
                    {
                        Utils.ShowInfo("Differences detected but no ECO generated.\nPlease review the Project options.");
                    }
                    else if (silentMode || DXP.GlobalVars.Client.InTestMode())
                    {
                        PerformActions();
                        function_result = true;
                    }
                    else
                    {
                        function_result = changeMgmtForm.Execute();
                    }
                }
            }
            finally
            {
                EndChanges();
            }

            return function_result;
        }

        /// <summary>
        /// Silent mode goes straight to PerformActions; otherwise DoEditProperties decides between
        /// the dialog and a direct run. Afterwards Clear resets the dialog's controls, which
        /// creates the dialog if no earlier call did. The reset is not in the finally block, so it
        /// is skipped when an exception escapes.
        /// </summary>
        public Boolean ExecuteChanges(Boolean argIsSilent)
        {
            Boolean function_result = false;

            BeginChanges();
            try
            {
                using (new ContinuousCompilationSuspendGuard(project1?.DM_ProjectFullPath(), true))
                using (new ContinuousCompilationSuspendGuard(project2?.DM_ProjectFullPath(), true))
                {
                    if (argIsSilent)
                    {
                        function_result = PerformActions();
                    }
                    else
                    {
                        function_result = DoEditProperties();
                    }

                    this.Clear();
                }
            }
            finally
            {
                EndChanges();
            }

            return function_result;
        }

        private void Clear()
        {
            ChangeManagementForm().ResetControls();
        }

        public IModification GetModification(Int32 argIndex)
        {
            return this.Modifications.Modifications[argIndex];
        }

        public Int32 GetModificationCount()
        {
            return this.Modifications.UnsortedModifications.Count;
        }

        public Boolean GetSilentMode()
        {
            return this.silentMode;
        }

        public Boolean HasPerformedAction()
        {
            return this.hasPerformedAction;
        }

        public void NormalizePinSwaps(IProject argProject1, IProject argProject2)
        {
            PinSwaps.NormalizePinSwapsInChangeManager(this, argProject1, argProject2);
        }

        /// <summary>
        /// Runs all enabled modifications. It warms the vault cache and collects the distinct
        /// target documents. It then begins ECO on the project interfaces and on each document and
        /// performs the modifications kind by kind. Finally it ends the document and project
        /// sessions in a finally block, so they close even on exceptions. The result starts true
        /// and is cleared by any failure inside PerformModification.
        /// </summary>
        public Boolean PerformActions()
        {
            Boolean function_result = false;

            using (new ContinuousCompilationSuspendGuard(project1?.DM_ProjectFullPath(), true))
            using (new ContinuousCompilationSuspendGuard(project2?.DM_ProjectFullPath(), true))
            {
                DocumentsComparer documentsComparer = new DocumentsComparer();

                BeginChanges();
                try
                {
                    WarmUpVaultCache();

                    // The total of 105 is 100 for the modification loop plus five single steps:
                    // after collecting documents, after project DM_Begin, after document
                    // ECO_Begin, after the loop and after document ECO_End.
                    Utils.PercentInit("Applying ECO...", 105);


                    List<IDocument> cmDocuments = new List<IDocument>();
                    // Document, where ECO action was performed.
                    List<IDocument> ecoDocs = new List<IDocument>();

                    foreach (IModification modification in this.Modifications.UnsortedModifications)
                    {
                        if (modification.GetTargetDocument() != null)
                        {
                            // For many modification types, the Change Manager 
                            // can need to touch two or more documents. 
                            // Therefore, we store it in a list.
                            cmDocuments.AddToSortedIgnoreDuplicate(modification.GetTargetDocument(), documentsComparer);
                        }
                    }

                    Utils.PercentUpdateByNumber(1);

                    function_result = true;
                    IECO ecoInterface1 = null;
                    IECO ecoInterface2 = null;

                    // A project whose object kind is a standalone document gets no ECO interface,
                    // so DM_Begin and DM_End are skipped for it.
                    if (project1 != null && project1.DM_ObjectKind() != TWorkspaceObjectId.cIWSDocument)
                        ecoInterface1 = project1.DM_GetECOInterface();
                    if (project2 != null && project2.DM_ObjectKind() != TWorkspaceObjectId.cIWSDocument)
                        ecoInterface2 = project2.DM_GetECOInterface();

                    if (ecoInterface1 != null)
                        ecoInterface1.DM_Begin();
                    if (ecoInterface2 != null)
                        ecoInterface2.DM_Begin();

                    Utils.PercentUpdateByNumber(1);

                    // Document sessions open after the project sessions and close before them in
                    // the finally block, keeping the nesting balanced.
                    cmDocuments.ForEach(doc => doc.ECO_Begin());

                    Utils.PercentUpdateByNumber(1);

                    try
                    {
                        // Progress pacing: with 250 modifications, stepValue is 2 and
                        // infoStepValue is 1, so every second modification adds 1. With 40,
                        // stepValue is 1 and infoStepValue is 2, so each adds 2, for 80 in all.
                        Int32 stepValue = Math.Max(this.Modifications.UnsortedModifications.Count / 100, 1);
                        // The inner Math.Max keeps an empty list from dividing by zero.
                        Int32 infoStepValue = Math.Max(100 / Math.Max(this.Modifications.UnsortedModifications.Count, 1), 1);
                        Int32 modificationCounter = 0;

                        // Walks the ModificationOrder table by position, so kinds run in table
                        // order and not in enum order, to the table's end.
                        for (TModificationKind kind = 0; (Int32)kind < ChangeManagerUtils.ModificationOrder.Length; kind++)
                        {
                            TModificationKind modificationKind = ChangeManagerUtils.ModificationOrder[(Int32)kind];
                            if (this.Modifications.ModificationsByKindCount(modificationKind) > 0)
                            {
                                InterfaceList<IModification> modificationsByKind =
                                    this.Modifications.ModificationsByKind(modificationKind);

                                // With DesignReuse2 off, the generated multi-channel modifications
                                // are performed before any add-component modification of this
                                // kind.
                                if (modificationKind == TModificationKind.eModification_AddComponent &&
                                        !RtEdmsUtils.IsDesignReuse2Enabled)
                                {
                                    //hanlding multi-channel generation for add component
                                    GenerateMultiChannelModificationForAddComponent(modificationsByKind,
                                            ref function_result);
                                }


                                // Every item in a kind list must be a Modification, since foreach
                                // casts each element and any other IModification type throws
                                // InvalidCastException.
                                foreach (Modification modification in modificationsByKind)
                                {
                                    PerformModification(modification, ref function_result);

                                    // Store ECO document for later use.
                                    ecoDocs.AddToSortedIgnoreDuplicate(modification.RealTargetDocument, documentsComparer);

                                    // modificationCounter counts only modifications from the kind
                                    // lists, not generated multi-channel ones, so pacing follows
                                    // the stored list size.
                                    if (modificationCounter % stepValue == 0)
                                    {
                                        Utils.PercentUpdateByNumber(infoStepValue);
                                    }

                                    modificationCounter++;
                                }
                            }
                        }

                        // Refreshes the grid only if the dialog already exists, so the statuses
                        // set above show up there.
                        UpdateChangeManagementForm();

                        Utils.PercentUpdateByNumber(1);
                    }
                    finally
                    {
                        cmDocuments.ForEach(doc => doc.ECO_End());

                        Utils.PercentUpdateByNumber(1);

                        if (ecoInterface1 != null)
                            ecoInterface1.DM_End();
                        if (ecoInterface2 != null)
                            ecoInterface2.DM_End();

                        Utils.PercentFinish();

                        // Set here so it holds even when an exception is propagating out of the
                        // loop.
                        this.hasPerformedAction = true;
                    }

                    // After all ECO sessions have ended, each schematic (kind SCH) that a
                    // modification targeted has its scrap document recompiled; other kinds and
                    // null entries are skipped. This is outside the finally, so it does not run
                    // when an exception escapes the loop.
                    ecoDocs.ForEach(
                            aDocument =>
                            {
                                if (aDocument == null || !StringUtils.SameText(aDocument.DM_DocumentKind(), "SCH"))
                                {
                                    return;
                                }
                                IDocument scrapDocument = aDocument.DM_Project().DM_GetScrapDocument(aDocument.DM_FullPath());
                                if (scrapDocument != null)
                                {
                                    scrapDocument.DM_ScrapCompile(false);
                                }
                            });
                }
                finally
                {
                    EndChanges();
                }
            }

            return function_result;
        }

        public void SetIsApply(Boolean argValue)
        {
            this.isApplyMode = argValue;
        }

        public void SetSilentMode(Boolean argValue)
        {
            this.silentMode = argValue;
        }

        public IModification GetCurrentModification()
        {
            return this.currentModification;
        }

        public void SetCurrentModification(IModification argValue)
        {
            this.currentModification = argValue;
        }

        public Boolean GetDisplayCompilationErrors()
        {
            return this.displayCompilationErrors;
        }

        public RT_InterfaceListAdapter.IInterfaceListAdapter GetUnsortedModifications()
        {
            return this.Modifications.UnsortedModifications;
        }

        public Boolean ProjectContainsCompilationErrors()
        {
            return ProjectHasCompilationErrors(project1) || ProjectHasCompilationErrors(project2);
        }

        /// <summary>
        /// Checks project1 first and project2 only if project1 had no unsaved constraint documents
        /// and is a different object. So argDocumentType lists one project's documents, e.g.
        /// "Schematic" from project1 even when project2 also has an unsaved PCB.
        /// </summary>
        public Boolean CMContainsNotSavedChanges(out String argDocumentType)
        {
            Boolean result = false;
            argDocumentType = String.Empty;
            if (project1 != null)
            {
                result = CMContainsNotSavedChanges(project1, ref argDocumentType);
            }

            if (!result && project2 != null && project1 != project2)
            {
                result = CMContainsNotSavedChanges(project2, ref argDocumentType);
            }

            return result;
        }

        private Boolean IsConstraintManagerLicenseAvailable()
        {
            return RtUtils.IsTechnologySetSupported("Melnotro_Designer_Constraint_Manager");
        }

        /// <summary>
        /// Returns true when the constraint manager technology is not licensed, or when no
        /// flattened document or constraints manager exists. Otherwise it returns false at the
        /// first net directive whose unique id name the constraints manager has not imported.
        /// project1 must be non-null because it is dereferenced directly.
        /// </summary>
        public Boolean CMAllDirectivesImported()
        {
            if (!IsConstraintManagerLicenseAvailable())
            {
                return true;
            }

            RT_SchConstraintsManager.ISchConstraintsManager scm = null;
            IDocument docFlat = this.project1.DM_DocumentFlattened();
            if (docFlat != null)
            {
                scm = docFlat.DM_GetSchConstraintsManager();
            }

            if (docFlat == null || scm == null)
            {
                return true;
            }

            Int32 netCount = docFlat.DM_NetCount();

            for (Int32 i = 0; i < netCount; i++)
            {
                INet net = docFlat.DM_Nets(i);
                Int32 directiveCount = net.DM_DirectiveCount();

                for (Int32 j = 0; j < directiveCount; j++)
                {
                    INetItem directive = net.DM_Directives(j);
                    if (!scm.IsDirectiveImported(directive.DM_UniqueIdName()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the scopes are out of sync and the constraints schematic server
        /// document has unsaved edits. Out-of-sync scopes with an unmodified or missing document
        /// still give true. project1 must be non-null here as well.
        /// </summary>
        public Boolean CMAreScopesSynchronizedWithSchematicDirectives()
        {
            if (!IsConstraintManagerLicenseAvailable())
            {
                return true;
            }

            RT_SchConstraintsManager.ISchConstraintsManager scm = null;
            IDocument docFlat = this.project1.DM_DocumentFlattened();
            if (docFlat != null)
            {
                scm = docFlat.DM_GetSchConstraintsManager();
            }

            if (scm == null)
            {
                return true;
            }

            if (scm.AreScopesSynchronizedWithSchematicDirectives())
            {
                return true;
            }
            else
            {
                IServerDocument svrDoc = project1.GetConstraintsServerSchDocument();
                if (svrDoc != null && svrDoc.GetModified())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates without performing. Each enabled modification that has not already passed
        /// execution and supports its action goes through ValidateAction, and its status becomes
        /// passed or failed verification. result turns false on any failure and stays false.
        /// Exceptions are not caught here and leave the method.
        /// </summary>
        public Boolean ValidateActions()
        {
            Boolean result = true;

            //helper method, no need to make it private to class
            void ProcessModification(IModification modification1)
            {
                IDXPMessagesManager messagesManager = DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager();

                if (modification1.GetEnabled() &&
                    modification1.GetStatus() != TModificationStatus.eStatusPassedExecution &&
                    modification1.ECO_Action(TECO_Mode.eECO_CheckSupportForAction))
                {
                    Int32 countBefore = messagesManager.MessagesCount();

                    if (modification1.ECO_Action(TECO_Mode.eECO_ValidateAction))
                    {
                        modification1.SetStatus(TModificationStatus.eStatusPassedVerification);
                    }
                    else
                    {
                        modification1.SetStatus(TModificationStatus.eStatusFailedVerification);
                        result = false;
                    }

                    Int32 countAfter = messagesManager.MessagesCount();

                    // A changed message count means validation logged something, and the newest
                    // message, at countAfter - 1, becomes the error text. The cast requires the
                    // concrete Modification type in order to set ErrorMessage.
                    if (countAfter != countBefore)
                    {
                        IDXPMessageItem messageItem = messagesManager.Messages(countAfter - 1);

                        if (messageItem != null)
                        {
                            ((Modification) modification1).ErrorMessage = messageItem.GetText();
                        }
                    }
				}
            }

            WarmUpVaultCache();

            foreach (IModification modification in this.Modifications.Modifications)
            {
                ProcessModification(modification);
            }

            return result;
        }

        /// <summary>
        /// Shows project1's errors and falls back to project2 only when project1 is null or has
        /// none, so at most one project's errors are exported.
        /// </summary>
        public void DoDisplayCompilationErrors()
        {
            if (!DisplayProjectCompilationErrors(this.project1))
            {
                DisplayProjectCompilationErrors(this.project2);
            }
        }

        /// <summary>
        /// Writes the data file to a new temp file, then opens the report preview with
        /// Templates\ECOReport.rtm from the running executable's folder. The report name comes from
        /// Path.ChangeExtension on the project description, so "A.PrjPcb And B.PrjPcb" becomes
        /// "A.PrjPcb And B.ECO".
        /// </summary>
        public void ReportChanges(Boolean argOnlyIncludeErrors)
        {
            String temp = Path.GetTempFileName();

            CreateDataFileForReport(temp, argOnlyIncludeErrors);

            ReportUtils.RunReportPreviewForm(IntPtr.Zero, Path.ChangeExtension(GetProjectDescription(), ".ECO"),
                Path.Combine(RtUtils.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName),
                             "Templates\\ECOReport.rtm"), temp);
        }

        /// <summary>
        /// Without the errors flag it returns the stored count for the kind. With it, only
        /// modifications whose status is failed verification or failed execution are counted.
        /// Neither path checks GetEnabled.
        /// </summary>
        public Int32 CountModificationsBy_Kind(TModificationKind argModificationKind, Boolean argOnlyIncludeErrors)
        {
            if (!argOnlyIncludeErrors)
            {
                return this.Modifications.ModificationsByKindCount(argModificationKind);
            }

            Int32 result = 0;
            foreach (IModification modification in this.Modifications.ModificationsByKind(argModificationKind))
            {
                if (modification.GetStatus() == TModificationStatus.eStatusFailedExecution
                    || modification.GetStatus() == TModificationStatus.eStatusFailedVerification)
                {
                    result++;
                }
            }

            return result;
        }

        public RT_InterfaceListAdapter.IInterfaceListAdapter GetModificationsByKind(TModificationKind argKind)
        {
            return this.Modifications.ModificationsByKind(argKind);
        }

        /// <summary>
        /// argKind is used as a position in the ModificationOrder table, not looked up, so position
        /// 0 returns whichever kind the table lists first.
        /// </summary>
        public TModificationKind GetModificationOrder(TModificationKind argKind)
        {
            return ChangeManagerUtils.ModificationOrder[(Int32)argKind];
        }

        public String GetModificationTypeDescription(TModificationKind argKind)
        {
            return ChangeManagerUtils.GetModificationTypeDescription(argKind);
        }

        /// <summary>
        /// Keeps a modification when it has no owner project or when its owner has the
        /// modification's kind at level On; any other level drops it silently.
        /// </summary>
        private void AddModification(IModification aModification)
        {
            Boolean IsModificationValidForProject()
            {
                IProject modificationOwnerProject = ChangeManagerUtils.GetOwnerProject(aModification);
                return modificationOwnerProject == null ||
                       modificationOwnerProject.GetModificationLevel(aModification.GetModificationKind())
                       == TModificationLevel.eModificationLevel_On;
            }

            if (IsModificationValidForProject())
            {
                Modifications.Add(aModification);
            }
        }

        /// <summary>
        /// Only the outermost call broadcasts cDocumentECO_Begin. For example, ExecuteChanges
        /// calling DoEditProperties, which calls PerformActions, raises the depth to 3 but sends
        /// one notification. A missing project server document skips the broadcast, but the depth
        /// still counts.
        /// </summary>
        private void BeginChanges()
        {
            updateCount++;

            if (updateCount > 1)
            {
                return;
            }

            IServerDocument projectServerDocument = GetProjectServerDocument();
            if (projectServerDocument == null)
            {
                return;
            }

            DXP.GlobalVars.Client.BroadcastNotification(
                new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentECO_Begin, projectServerDocument)
            );
        }

        /// <summary>
        /// cDocumentECO_End is sent only when the depth falls back to 0, so each BeginChanges must
        /// be paired with one EndChanges, which the callers do in finally blocks.
        /// </summary>
        private void EndChanges()
        {
            updateCount--;

            if (updateCount > 0)
            {
                return;
            }

            IServerDocument projectServerDocument = GetProjectServerDocument();
            if (projectServerDocument == null)
            {
                return;
            }

            DXP.GlobalVars.Client.BroadcastNotification(
                new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentECO_End, projectServerDocument)
            );
        }

        /// <summary>
        /// Prefers project2's server document and falls back to project1, or returns null when both
        /// are null.
        /// </summary>
        private IServerDocument GetProjectServerDocument()
        {
            if (project2 != null)
            {
                return project2.DM_ServerDocument();
            }

            if (project1 != null)
            {
                return project1.DM_ServerDocument();
            }

            return null;
        }


        /// <summary>
        /// Creates the dialog on first use with the current isApplyMode and returns the same
        /// instance afterwards. The dialog manager must implement IWSM_DialogManager2, since the
        /// as-cast otherwise yields null and the create call throws.
        /// </summary>
        private IWSM_ChangeManagementDialog ChangeManagementForm()
        {
            if (changeManagementForm == null)
            {
                IWSM_DialogManager2 manager = EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as IWSM_DialogManager2;
                changeManagementForm = manager.CreateChangeManagementDialog(this, this.isApplyMode);
            }

            return changeManagementForm;
        }

        /// <summary>
        /// Collects footprint revision GUIDs from enabled, supported add-object modifications whose
        /// reference object is a component. It groups them by vault GUID and calls
        /// WarmRevisionsCache once per vault. Two progress passes are shown: one over the
        /// modifications and one over the vaults.
        /// </summary>
        private void WarmUpVaultCache()
        {
            if (Modifications.UnsortedModifications.Count == 0)
            {
                //if no modifications there is no need to warm up the cache
                return;
            }

            Int32 stepValue = Math.Max(this.Modifications.UnsortedModifications.Count / 100, 1);
            // The early return above keeps this division from seeing zero.
            Int32 infoStepValue = Math.Max(100 / this.Modifications.UnsortedModifications.Count, 1);

            Utils.BeginHourGlass();
            Utils.PercentInit("Update server cache...", 100);

            try
            {
                // Used as a set of revision GUIDs already queued, with unused values, so a
                // revision shared by many components is sent once.
                var revisionGUIDs = new Dictionary<String, Int32>(this.Modifications.UnsortedModifications.Count * 2);

                var vaultsToCache = new Dictionary<String, String>();

                Int32 count = this.Modifications.UnsortedModifications.Count;
                for (Int32 i = 0; i < count; i++)
                {
                    IModification modification = this.Modifications.UnsortedModifications[i];
                    if (modification != null && modification.GetEnabled() && modification.ECO_Action(
                            TECO_Mode.eECO_CheckSupportForAction))
                    {
                        IDMObject referenceObject = null;
                        if (modification is Modification_AddObject)
                        {
                            referenceObject = ((Modification_AddObject)modification).ReferenceObject;
                        }

                        if (referenceObject != null)
                        {
                            if (referenceObject is IComponent component)
                            {
                                // A component here must also implement IPartProperties, because
                                // the direct cast throws otherwise.
                                IPartProperties partProps = (IPartProperties)component;

                                // Entries with an empty vault GUID or an empty revision GUID are
                                // skipped.
                                if (!String.IsNullOrEmpty(partProps.DM_VaultGUID()) && !String.IsNullOrEmpty(partProps.DM_FootprintRevisionGUID()) && !revisionGUIDs.ContainsKey(partProps.DM_FootprintRevisionGUID()))
                                {
                                    // Revisions for the same vault are joined with the pipe
                                    // Delimiter: revisions R1 then R2 in vault V give V mapped to
                                    // "R1|R2".
                                    if (vaultsToCache.TryGetValue(partProps.DM_VaultGUID(), out var vaultValue))
                                    {
                                        vaultValue += Delimiter + partProps.DM_FootprintRevisionGUID();
                                    }
                                    else
                                    {
                                        vaultValue = partProps.DM_FootprintRevisionGUID();
                                    }

                                    vaultsToCache[partProps.DM_VaultGUID()] = vaultValue;

                                    revisionGUIDs[partProps.DM_FootprintRevisionGUID()] = 0;
                                }
                            }
                        }
                    }

                    if (i % stepValue == 0)
                    {
                        Utils.PercentUpdateByNumber(infoStepValue);
                    }
                }

                Utils.PercentFinish();

                if (vaultsToCache.Count > 0)
                {
                    stepValue = Math.Max(vaultsToCache.Count / 100, 1);
                    infoStepValue = Math.Max(100 / vaultsToCache.Count, 1);

                    Utils.PercentInit("Update server cache...", 100);

                    Int32 index = 0;
                    // Makes one WarmRevisionsCache call per vault with its joined revision list.
                    foreach (var cachePair in vaultsToCache)
                    {
                        RtEdmsUtils.WarmRevisionsCache(cachePair.Key, cachePair.Value);

                        index++;

                        if (index % stepValue == 0)
                        {
                            Utils.PercentUpdateByNumber(infoStepValue);
                        }
                    }

                    Utils.PercentFinish();
                }
            }
            finally
            {
                Utils.EndHourGlass();
            }
        }
        #endregion
    }
}
