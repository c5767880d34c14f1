/*
 * Receives fast cross-select notifications from sources other than the schematic editors and
 * selects the matching objects in the focused project's open schematic documents. Single
 * notifications are applied at once. Notifications arriving between a batch begin and a batch end
 * are collected in a shared static list and applied together at the end. Each handled notification
 * runs with the server's InFastCrossSelect state set, and the previous state is restored
 * afterwards. Selection runs every document's physical pass first and falls back to the logical
 * pass only if no document matched, optionally bringing a matching document into view.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.CrossSelect;
using Melnotro.Sch.DataModel.EngineObjects.FileTypes;
using EDP.Common.Notifications;
using NLog;
using RT_ClientServerInterface;
using RT_Editor;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Helper class for FastCrossSelect operations. This class cannot be instantiated.
    /// </summary>
    public static class FastCrossSelectUtils
    {
        /// <summary>
        /// True from a batch-begin notification until the next batch end; while set, single
        /// cross-select items are queued instead of applied.
        /// </summary>
        private static bool batchCrossSelect;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared queue for batched items, cleared at batch begin and after a batch is applied.
        /// </summary>
        private static readonly ISCHCrossSelectList batchCrossSelectObjects = new SchCrossSelectList();
        /// <summary>
        /// Resolved on every access; it is null when the server module does not implement
        /// ISCHServerInterface.
        /// </summary>
        private static ISCHServerInterface SchServer => IoCProvider.Resolve<IServerModule>() as ISCHServerInterface;
        public static void ProcessFastCrossSelectNotification(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            if (!CanProcessFastCrossSelectNotification(fastCrossSelectNotification))
            {
                return;
            }

            // The previous flag is restored in finally rather than reset to false, so both a
            // throwing handler and an outer caller that already set the flag get the prior value
            // back.
            bool prevState = SchServer.GetState_InFastCrossSelect();
            SchServer.SetState_InFastCrossSelect(true);

            try
            {
                // Codes 310, 320 and 300 route to batch begin, batch end and single cross-select;
                // CanProcessFastCrossSelectNotification has already dropped every other code.
                switch (fastCrossSelectNotification.GetCode())
                {
                    case 310:
                        ProcessFastCrossSelectNotification_BatchBegin();
                        break;
                    case 320:
                        ProcessFastCrossSelectNotification_BatchEnd(fastCrossSelectNotification);
                        break;
                    case 300:
                        ProcessFastCrossSelectNotification_CrossSelect(fastCrossSelectNotification);
                        break;
                }
            }
            finally
            {
                SchServer.SetState_InFastCrossSelect(prevState);
            }
        }

        private static void ProcessFastCrossSelectNotification_BatchEnd(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            // A batch end without a preceding batch begin is ignored.
            if (!batchCrossSelect)
            {
                return;
            }

            // The flag is cleared before applying, so the batch is closed even when nothing was
            // queued.
            batchCrossSelect = false;

            if (batchCrossSelectObjects.GetTotalCount() == 0)
            {
                return;
            }

            // Batched items use the end notification's clear-existing flag and restrict matching
            // to shown documents; the queue is emptied afterwards.
            ProcessFastCrossSelect(batchCrossSelectObjects, fastCrossSelectNotification.GetState_ClearExisting(), true);
            batchCrossSelectObjects.Clear();
        }

        private static void AddObjectToFastCrossSelectList(ISCHCrossSelectList crossSelectList, IFastCrossSelectNotification fastCrossSelectNotification)
        {
            // Each item is the object type, designator and selection state carried by the
            // notification.
            crossSelectList.AddItem(fastCrossSelectNotification.GetState_ObjectType(),
                                    fastCrossSelectNotification.GetState_ObjectDesignator(),
                                    fastCrossSelectNotification.GetState_SelectionState());
        }

        private static void ProcessFastCrossSelectNotification_CrossSelect(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            // Inside a batch the item is only queued; otherwise a one-item list is applied at
            // once, without the shown-document restriction.
            if (batchCrossSelect)
            {
                AddObjectToFastCrossSelectList(batchCrossSelectObjects, fastCrossSelectNotification);
                return;
            }

            var crossSelectList = new SchCrossSelectList();

            AddObjectToFastCrossSelectList(crossSelectList, fastCrossSelectNotification);

            ProcessFastCrossSelect(crossSelectList, fastCrossSelectNotification.GetState_ClearExisting(), false);
        }

        /// <summary>
        /// Pairs the schematic data object with a server-document wrapper for each open server
        /// document in the focused project. The wrappers in the returned list stay open, and the
        /// caller must dispose them. No workspace, no focused project or the free-documents project
        /// gives an empty list.
        /// </summary>
        private static List<(ISchDocument schDoc, ComWrapperExt<IServerDocument> serverDocument)> GetCurrentProjectDocuments(bool checkDocumentIsShown)
        {
            var startTime = Stopwatch.StartNew();

            var list = new List<(ISchDocument schDoc, ComWrapperExt<IServerDocument> serverDocument)>();
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();

            if (workspace is null)
            {
                return list;
            }

            using var focusedProject = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace);

            if (focusedProject.Value is null || focusedProject.Value is IFreeDocumentsProject)
            {
                return list;
            }

            var serverModule = IoCProvider.Resolve<IServerModule>();
            var serverDocumentsCount = serverModule.GetDocumentCount();
            for (var i = 0; i < serverDocumentsCount; i++)
            {
                var serverDocument = new ComWrapperExt<IServerDocument>(serverModule.GetDocuments(i), serverModule);

                // Crossprobe works only with displayed documents!!!!
                if (checkDocumentIsShown && serverDocument.Value?.GetIsShown() == false)
                {
                    serverDocument.Dispose();
                    continue;
                }

                // Documents with no schematic data are skipped. So are documents whose workspace
                // entry has no project, or belongs to the free-documents project or to any project
                // other than the focused one. Each skipped wrapper is disposed straight away.
                var schDoc = (serverDocument.Value as ISCH_DocumentInterface)?.GetIData();

                if (schDoc is null)
                {
                    serverDocument.Dispose();
                    continue;
                }

                var dmDocument = workspace.DM_GetDocumentFromPath(serverDocument.Value.GetFileName());
                var docProject = dmDocument?.DM_Project();

                if (docProject is null || docProject is IFreeDocumentsProject || docProject != focusedProject.Value)
                {
                    serverDocument.Dispose();
                    continue;
                }

                list.Add((schDoc, serverDocument));
            }

            // Logs the elapsed time as seconds with milliseconds.
            Logger.Info("(({0:s\\.fff} s) ProcessFastCrossSelect GetCurrentProjectDocuments", startTime.Elapsed);

            return list;
        }

        private static void ProcessFastCrossSelect(ISCHCrossSelectList crossSelectList, bool clearSelected, bool checkDocumentIsShown)
        {
            // The focus preference defaults to false when the workspace or its preferences are
            // unavailable.
            var focusDocuments = IoCProvider.ResolveOptional<IWorkspace>()?.DM_Preferences()?.GetCrossSelectFocusDocuments() ?? false;

            var projectDocuments = GetCurrentProjectDocuments(checkDocumentIsShown);

            var schematicFocused = false;
            var documentFocused = false;

            var client = IoCProvider.ResolveOptional<IClient>();

            if (client is null)
            {
                return;
            }

            var startTime = Stopwatch.StartNew();

            using (var guiManager = new ComWrapperExt<IGUIManager>(client.GetGUIManager(), client))
            {
                // Physical pass over every document; documentFocused is shared by reference across
                // all documents and is not reset by this loop.
                for (int i = 0; i < projectDocuments.Count; i++)
                {
                    if (projectDocuments[i].schDoc.FastCrossSelectPhysical(crossSelectList, ref documentFocused, clearSelected))
                    {
                        schematicFocused = true;

                        // A document is shown only when the preference asks for it and the GUI
                        // manager reports an editor visible for that document.
                        if (documentFocused && focusDocuments)
                        {
                            if (guiManager.Value?.EditorVisibleForDocument(projectDocuments[i].serverDocument.Value) == true)
                            {
                                client.ShowDocument(projectDocuments[i].serverDocument.Value);
                            }
                        }
                    }
                }

                // The logical pass runs only when no document matched in the physical pass.
                if (!schematicFocused)
                {
                    for (int i = 0; i < projectDocuments.Count; i++)
                    {
                        if (projectDocuments[i].schDoc.FastCrossSelectLogical(crossSelectList, ref documentFocused, clearSelected) && documentFocused && focusDocuments)
                        {
                            if (guiManager.Value?.EditorVisibleForDocument(projectDocuments[i].serverDocument.Value) == true)
                            {
                                client.ShowDocument(projectDocuments[i].serverDocument.Value);
                            }
                        }
                    }
                }
            }

            // Releases every wrapper handed out by GetCurrentProjectDocuments once the GUI manager
            // scope has ended.
            for (int i = 0; i < projectDocuments.Count; i++)
            {
                projectDocuments[i].serverDocument.Dispose();
            }

            Logger.Info("(({0:s\\.fff} s) ProcessFastCrossSelect objects: {1} documents: {2} clear selected: {3}", startTime.Elapsed, crossSelectList.GetTotalCount(), projectDocuments.Count, clearSelected);
        }

        private static void ProcessFastCrossSelectNotification_BatchBegin()
        {
            batchCrossSelect = true;
            batchCrossSelectObjects.Clear();
        }

        /// <summary>
        /// Accepts only codes 300, 310 and 320 whose source kind is neither SCH nor SCHLIB,
        /// compared ignoring case, so notifications from those kinds are dropped. Even then, the
        /// server's receive setting has the final say.
        /// </summary>
        private static bool CanProcessFastCrossSelectNotification(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            if (fastCrossSelectNotification.GetCode() == 300 ||
                fastCrossSelectNotification.GetCode() == 310 ||
                fastCrossSelectNotification.GetCode() == 320)
            {
                if (!string.Equals("SCH", fastCrossSelectNotification.GetState_SourceKind(), StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals("SCHLIB", fastCrossSelectNotification.GetState_SourceKind(), StringComparison.OrdinalIgnoreCase))
                {
                    return SchServer.GetState_CanFastCrossSelect_Receive();
                }
            }

            return false;
        }
    }
}
