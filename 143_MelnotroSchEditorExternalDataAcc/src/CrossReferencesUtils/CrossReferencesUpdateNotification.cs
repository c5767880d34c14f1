/*
 * Collects pending cross-reference edits for one project's schematic data containers and applies
 * them in a single pass. The register methods queue add/update and remove entries in call order,
 * and SetWarningMessage stores at most one warning. Update replays the queue, which sets or
 * removes the "CrossRef" parameter (or the owner's cross-reference state) and repaints the owner.
 * It gathers one handle/info pair per change for the project reference cache, then posts or clears
 * the workspace warning. Update does not empty the queue, so each instance is meant to be applied
 * once after all registrations.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.CrossReferencesUtils
{
    public class CrossReferencesUpdateNotification
    {
        /// <summary>
        /// Used both to post the warning and to clear it, so a later Update without a warning
        /// removes messages posted earlier.
        /// </summary>
        private const string WarningMessageClass = "Cross Reference";
        private const string WarningMessageSource = "Automatic Cross References";
        
        private readonly string projectFilePath;

        /// <summary>
        /// Each entry holds the container, true for add/update or false for removal, the parameter
        /// text and the objects info. Entries are applied in registration order, so a later entry
        /// for the same container overrides an earlier one.
        /// </summary>
        private readonly List<(ISchDataContainer, bool, string, string)> crossReferencesChanges = new();
        /// <summary>
        /// Null means no warning, and Update then clears messages of this class instead of posting
        /// one.
        /// </summary>
        private Tuple<string, string> warningMessage;
        /// <summary>
        /// Created anew by each Update that has changes; it receives one pair per replayed change,
        /// with empty info for removals.
        /// </summary>
        private List<KeyValuePair<string, string>> crossRefObjectsInfos;
        
        public CrossReferencesUpdateNotification(string projectFilePath)
        {
            this.projectFilePath = projectFilePath;
        }

        public void RegisterCrossReferenceAddOrUpdate(ISchDataContainer dataContainer, string crossRefParameterValue, string crossRefObjectsInfo)
        {
            crossReferencesChanges.Add((dataContainer, true, crossRefParameterValue, crossRefObjectsInfo));
        }
        
        public void RegisterCrossReferenceRemove(ISchDataContainer dataContainer)
        {
            crossReferencesChanges.Add((dataContainer, false, string.Empty, string.Empty));
        }

        /// <summary>
        /// A later call replaces the earlier message; the full path is kept, but only its file name
        /// is shown.
        /// </summary>
        public void SetWarningMessage(string text, string documentFilePath)
        {
            warningMessage = new Tuple<string, string>(text, documentFilePath);
        }

        public void Update(Func<IWorkspace> workspaceProvider)
        {
            // With nothing registered, the project reference cache is left alone, but the warning
            // is still posted or cleared below.
            if (crossReferencesChanges.Count != 0)
            {
                crossRefObjectsInfos = new List<KeyValuePair<string, string>>();
                
                crossReferencesChanges.ForEach(change =>
                {
                    if (change.Item2)
                    {
                        AddOrUpdateCrossReference(change.Item1, change.Item3, change.Item4);
                    }
                    else
                    {
                        RemoveCrossReference(change.Item1);
                    }
                });

                // Each replayed change adds exactly one pair, so the cache receives entries keyed
                // by container handle, in queue order.
                if (crossRefObjectsInfos.Count != 0)
                {
                    var projectReference = IoCProvider.Resolve<Base.Cache.IProjectReference>();

                    projectReference.UpdateCrossRefObjectsInfos(projectFilePath, crossRefObjectsInfos);
                }
            }
            
            ManageWarningMessage(workspaceProvider);
        }
        
        /// <summary>
        /// An existing parameter named CrossRef (case-insensitive) takes precedence. Only when
        /// there is none does an owner that is an ISchCrossReferenceObject get the value as state.
        /// If neither exists, only the info pair is recorded.
        /// </summary>
        private void AddOrUpdateCrossReference(ISchDataContainer dataContainer, string crossRefParameterValue, string crossRefObjectsInfo)
        {
            // Recorded before the lookup, so the cache gets the info even when nothing on the
            // container can be changed.
            crossRefObjectsInfos.Add(new KeyValuePair<string, string>(dataContainer.GetHandle(), crossRefObjectsInfo));
            
            foreach (var parameter in dataContainer.GetObjects<ISchDataParameter>())
            {
                if (string.Equals(parameter.GetName(), "CrossRef", StringComparison.OrdinalIgnoreCase))
                {
                    parameter.SetText(crossRefParameterValue);
                    GraphicallyInvalidateContainer(dataContainer);

                    // Stops at the first match, so any later CrossRef parameters stay untouched
                    // and the owner state is not set.
                    return;
                }
            }
            
            if ((dataContainer.GetOwner() as ISchCrossReferenceObject) is { } crossReferenceObject)
            {
                crossReferenceObject.SetState_CrossRef(crossRefParameterValue);
                GraphicallyInvalidateContainer(dataContainer);
            }
        }
        
        private void RemoveCrossReference(ISchDataContainer dataContainer)
        {
            crossRefObjectsInfos.Add(new KeyValuePair<string, string>(dataContainer.GetHandle(), string.Empty));
            
            // The match is found first and removed after the loop, so the container's objects are
            // not modified while they are enumerated. A container without the parameter gets no
            // edit or repaint, but still records an empty info pair.
            ISchDataParameter crossRefParameter = null;
            
            foreach (var parameter in dataContainer.GetObjects<ISchDataParameter>())
            {
                if (string.Equals(parameter.GetName(), "CrossRef", StringComparison.OrdinalIgnoreCase))
                {
                    crossRefParameter = parameter;
                    break;
                }
            }
            
            if (crossRefParameter is not null)
            {
                dataContainer.RemoveEx(crossRefParameter);
                GraphicallyInvalidateContainer(dataContainer);
            }
        }

        /// <summary>
        /// Only owners that are graphical objects are repainted; a null owner or any other owner
        /// type is skipped.
        /// </summary>
        private void GraphicallyInvalidateContainer(ISchDataContainer container)
        {
            (container.GetOwner() as ISch_GraphicalObject)?.GraphicallyInvalidate();
        }

        private void ManageWarningMessage(Func<IWorkspace> workspaceProvider)
        {
            // A null workspace skips all message handling, leaving any previously posted warning
            // in place.
            var workspace = workspaceProvider.Invoke();

            if (workspace != null)
            {
                // The wrapper around the messages manager is disposed when the using block ends.
                using (var messagesManager = new ComWrapperExt<RT_ClientServerInterface.IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace))
                {
                    if (warningMessage != null)
                    {
                        // Posted with the warning marker image; the document column gets only the
                        // file name, e.g. "C:\work\board.prj" becomes "board.prj".
                        messagesManager.Value.AddMessage(
                            WarningMessageClass,
                            warningMessage.Item1,
                            WarningMessageSource,
                            System.IO.Path.GetFileName(warningMessage.Item2),
                            null,
                            null,
                            Images.Consts.cImageIndexMarker_Warning,
                            true, 
                            null,
                            null);
                    }
                    else
                    {
                        // Without a stored warning, every message of this class is cleared, so the
                        // warning disappears on the first run whose condition no longer sets it.
                        messagesManager.Value.ClearMessagesOfClass(WarningMessageClass);
                    }
                }
            }
        }
    }
}
