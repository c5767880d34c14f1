/*
 * Runs single modifications through their ECO phases, checks for unsaved constraint documents,
 * shows compilation errors and writes the pipe-delimited data file behind the ECO report.
 * PerformModification is the step PerformActions calls for each modification. It stores the
 * outcome as the modification's status and error text, and it clears the caller's shared result
 * flag on failure. CreateDataFileForReport later reads those statuses, so a report shows what the
 * last run left on each modification, and every row starts with GetProjectDescription.
 */
using System;
using System.Collections.Generic;
using EDP;
using DXP;
using RT_Workspace;
using RT_ClientServerInterface;

using Melnotro.WorkspaceManager.Core;
using Utils = DXP.Utils;

namespace Melnotro.WorkspaceManager.Changes
{
    partial class ChangeManager
    {
        /// <summary>
        /// Calls ECO_Action three times: CheckSupportForAction gates everything, ValidateAction
        /// must pass before PerformAction runs, and the status is set after each phase. ioResult is
        /// only ever cleared, so a flag shared across many calls ends false if any one of them
        /// failed. A disabled or unsupported modification is left untouched and does not change
        /// ioResult.
        /// </summary>
        private void PerformModification(Modification aModification, ref bool ioResult)
        {
            IDXPMessagesManager messagesManager = DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager();

            try
            {
                if (aModification.GetEnabled() &&
                    aModification.ECO_Action(TECO_Mode.eECO_CheckSupportForAction))
                {
                    // Taken before validation so that a message added by either phase can be told
                    // apart from older ones.
                    Int32 countBefore = messagesManager.MessagesCount();
                    if (aModification.ECO_Action(TECO_Mode.eECO_ValidateAction))
                    {
                        aModification.SetStatus(TModificationStatus.eStatusPassedVerification);
                        if (aModification.ECO_Action(TECO_Mode.eECO_PerformAction))
                        {
                            aModification.SetStatus(TModificationStatus.eStatusPassedExecution);
                        }
                        else
                        {
                            aModification.SetStatus(TModificationStatus.eStatusFailedExecution);
                            ioResult = false;
                        }
                    }
                    else
                    {
                        aModification.SetStatus(TModificationStatus.eStatusFailedVerification);
                        ioResult = false;
                    }

                    Int32 countAfter = messagesManager.MessagesCount();
                    if (countAfter > 0)
                    {
                        // A changed count means a phase logged something, and the newest message
                        // becomes ErrorMessage; 12 messages before and 13 after reads
                        // Messages(12). The countAfter > 0 test above keeps that index from going
                        // negative.
                        if (countAfter != countBefore)
                        {
                            IDXPMessageItem messageItem = messagesManager.Messages(countAfter - 1);
                            if (messageItem != null)
                                aModification.ErrorMessage = messageItem.GetText();
                        }
                    }
                }
            }
            catch
            {
                // Any exception from an ECO phase is shown with the modification's report string
                // and counts as failure. No SetStatus runs here, so the status keeps its last
                // value.
                DXP.Utils.ShowError("ECO Action Failed\n\n" + aModification.GetState_ReportString());

                ioResult = false;
            }
        }


        private void UpdateChangeManagementForm()
        {
            if (changeManagementForm != null)
            {
                changeManagementForm.RefreshGrid();
            }
        }

        /// <summary>
        /// For the add-component kind, ReuseBlocksGenerator gets the add-component modifications
        /// and an empty list. Each Modification it leaves in that list is performed in list order,
        /// sharing the caller's ioResult, before PerformActions performs the add-component
        /// modifications themselves.
        /// </summary>
        private void GenerateMultiChannelModificationForAddComponent(
                InterfaceList<IModification> aAddComponentModifications,
                ref bool ioResult)
        {
            List<Modification> removeModificationList = new List<Modification>();

            ReuseBlocksGenerator.GenerateModifications(aAddComponentModifications, removeModificationList);

            foreach (Modification modification in removeModificationList)
            {
                PerformModification(modification, ref ioResult);
            }
        }

        /// <summary>
        /// Looks for open CstrPCB or CstrSCH documents with unsaved edits and appends PCB or
        /// Schematic for each one, with a slash between entries. It does not stop at the first hit,
        /// so an unsaved PCB followed by an unsaved schematic gives "PCB/Schematic". Existing text
        /// in documentType is extended, not replaced.
        /// </summary>
        private Boolean CMContainsNotSavedChanges(IProject project, ref String documentType)
        {
            Boolean result = false;

            for (Int32 index = 0, count = project.DM_LogicalDocumentCount(); index < count; index++)
            {
                IDocument document = project.DM_LogicalDocuments(index);

                String documentKind = document.DM_DocumentKind();
                if (StringUtils.SameText(documentKind, "CstrPCB")
                    || StringUtils.SameText(documentKind, "CstrSCH"))
                {

                    String documentPath = document.DM_FullPath();

                    // A document that is not open has no server document and counts as saved.
                    IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(documentPath);

                    if (serverDocument != null && serverDocument.GetModified())
                    {
                        if (!String.IsNullOrEmpty(documentType))
                        {
                            documentType += "/";
                        }

                        if (StringUtils.SameText(documentKind, "CstrPCB"))
                        {
                            documentType += "PCB";
                        }
                        else
                        {
                            documentType += "Schematic";
                        }
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True only when violations at error level or above exist and were pushed to the Messages
        /// panel. A null or error-free project gives false, so the caller can try the other
        /// project.
        /// </summary>
        private Boolean DisplayProjectCompilationErrors(IProject aProject)
        {
            if (aProject == null)
            {
                return false;
            }

            if (ProjectHasCompilationErrors(aProject))
            {
                aProject.ExportToMessagesPanel(false);
                aProject.Compile_UpdatePanelViews();
                return true;
            }

            return false;
        }

        private Boolean ProjectHasCompilationErrors(IProject aProject)
        {
            return aProject != null && aProject.ContainsViolationsGreaterThanOrEqualToLevel(TErrorLevel.eErrorLevelError);
        }

        /// <summary>
        /// Writes the header, then one row per enabled modification, kind by kind in
        /// ModificationOrder table order. Each row holds the project description, report string,
        /// error text and the kind's count, joined by Delimiter. Error text is written only for
        /// failed verification or execution, and with onlyIncludeErrors set only those failed rows
        /// appear.
        /// </summary>
        private void CreateDataFileForReport(String aFileName, Boolean onlyIncludeErrors)
        {
            ADStrings strings = new ADStrings();
            strings.Add(FieldDefinitionString);

            for (TModificationKind kind = 0; kind <= TModificationKind.ecoChangeComponentLinks; kind++)
            {
                TModificationKind modificationKind = ChangeManagerUtils.ModificationOrder[(Int32)kind];

                // CountModificationsBy_Kind does not check GetEnabled, so the count can exceed the
                // rows written. Without onlyIncludeErrors, three modifications of a kind with one
                // disabled give two rows that both say 3.
                Int32 modificationCount = CountModificationsBy_Kind(modificationKind, onlyIncludeErrors);
                if (modificationCount <= 0)
                    continue;

                foreach (Modification modification in this.Modifications.ModificationsByKind(modificationKind))
                {
                    if (!modification.GetEnabled())
                        continue;

                    if (modification.GetStatus() == TModificationStatus.eStatusFailedExecution
                        || modification.GetStatus() == TModificationStatus.eStatusFailedVerification
                        || !onlyIncludeErrors)
                    {
                        if (modification.GetStatus() == TModificationStatus.eStatusFailedExecution
                            || modification.GetStatus() == TModificationStatus.eStatusFailedVerification)
                        {
                            strings.Add(
                                GetProjectDescription() + Delimiter 
                                + modification.GetState_ReportString() + Delimiter
                                + modification.ErrorMessage + Delimiter
                                + modificationCount
                            );
                        }
                        else
                        {
                            // Two delimiters in a row leave the error column empty, so every row
                            // has the same columns.
                            strings.Add(
                                GetProjectDescription() + Delimiter 
                                + modification.GetState_ReportString() + Delimiter
                                + Delimiter
                                + modificationCount
                            );
                        }
                    }
                }
            }

            Utils.FileOwnershipSaveStringsToFile(strings, aFileName, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Joins both projects' file names with " And ", e.g. "A.PrjPcb And B.PrjPcb". One project
        /// gives its name alone, and neither gives "Unknown Project".
        /// </summary>
        private String GetProjectDescription()
        {
            String result = String.Empty;
            if (project1 != null)
            {
                result = project1.DM_ProjectFileName();
            }

            if (project2 != null)
            {
                if (!String.IsNullOrEmpty(result))
                    result += " And ";
                result += project2.DM_ProjectFileName();
            }

            if (String.IsNullOrEmpty(result))
                result = "Unknown Project";

            return result;
        }

        private static String fieldDefinitionString = String.Empty;
        /// <summary>
        /// Built on first read and cached in the static field, which is never empty afterwards. It
        /// names eleven fields, each with the ~String suffix, and is the first line of every data
        /// file.
        /// </summary>
        private static String FieldDefinitionString
        {
            get
            {
                if (String.IsNullOrEmpty(fieldDefinitionString))
                {
                    String stringFieldTypeName = "~String";

                    fieldDefinitionString = "Field=Project" + stringFieldTypeName
                                            + "|Field=Document" + stringFieldTypeName
                                            + "|Field=DocumentKind" + stringFieldTypeName
                                            + "|Field=ModificationType" + stringFieldTypeName
                                            + "|Field=Verb" + stringFieldTypeName
                                            + "|Field=AffectedObject" + stringFieldTypeName
                                            + "|Field=Direction" + stringFieldTypeName
                                            + "|Field=AffectedDocument" + stringFieldTypeName
                                            + "|Field=Details" + stringFieldTypeName
                                            + "|Field=Status" + stringFieldTypeName
                                            + "|Field=CountForKind" + stringFieldTypeName;
                }

                return fieldDefinitionString;
            }
        }
    }
}
