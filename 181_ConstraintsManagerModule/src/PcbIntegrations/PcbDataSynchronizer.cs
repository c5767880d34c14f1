/*
 * Keeps a constraint document in step with PCB board data. Each sync imports the scope hierarchy
 * and room definitions on the calling thread. It then checks whether layer stacks, impedance
 * profiles, via templates or DRC rules differ from the live provider, and if any do it posts an
 * outdated-document message to the UI dispatcher. The document merge then runs on a worker thread
 * in a fixed order. During the merge, scopes that are gone from the source are removed unless
 * clearance or physical constraints still reference them; those are kept and flagged missing.
 * Change detection builds Id-keyed maps of both sides and walks them with field-by-field equality
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Dxp.Pcb;
using Melnotro.Dxp.Pcb.BoardPri;
using Infrastructure.Messaging.Interfaces;
using PCBInterfaces;
using RT_PCB;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.ImplementationContracts;
using RuleType = ConstraintsManager.Contracts.DataModels.Rules.RuleType;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// <see cref="IDataSynchronizer" /> implementation.
    /// </summary>
    internal partial class PcbDataSynchronizer : IDataSynchronizer
    {
        /// <summary>
        /// Builds the scope hierarchy (classes, diff pairs, xNets, rooms, pin pairs) from the raw
        /// source data passed to the sync entry points.
        /// </summary>
        private readonly IRuleImporterService importer;
        private readonly IRepository repository;
        private readonly IScopesRepository scopesRepository;
        private readonly IBoardInformationRepository boardInformation;
        /// <summary>
        /// The same object as boardInformation, seen through the live-data interface. It is null
        /// when the board repository does not implement that interface, and then the stack,
        /// impedance and via template checks all report no change.
        /// </summary>
        private readonly IActualSourceDataProvider actualSourceDataProvider;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PcbDataSynchronizer" />.
        /// </summary>
        /// <param name="importer">Сервис импорта правил.</param>
        /// <param name="repository">Рабочая область.</param>
        /// <param name="scopesRepository">Репозиторий скоупов.</param>
        /// <param name="boardInformation">Репозиторий с информацией по плате.</param>
        public PcbDataSynchronizer(IRuleImporterService importer, IRepository repository, IScopesRepository scopesRepository,
            IBoardInformationRepository boardInformation)
        {
            this.importer = importer;
            this.repository = repository;
            this.scopesRepository = scopesRepository;
            this.boardInformation = boardInformation;
            // The "as" cast yields null instead of throwing, which is what the null guards in the
            // change checks rely on.
            actualSourceDataProvider = boardInformation as IActualSourceDataProvider;
        }

        /// <summary>
        /// Запуск синхронизации.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="messenger">Обменник сообщений.</param>
        /// <param name="sourceData">Источник данных.</param>
        /// <returns>Индикатор завершения.</returns>
        public Task<bool> SynchronizeAsync(IConstraintDocument document, IMessenger messenger, object sourceData)
        {
            // Import happens here on the caller's thread before Task.Run, so only the merge into
            // the document moves to the worker.
            IScopeHierarchyInfo hierarchyInfo = importer.ImportScopesHierarchy(sourceData, null);
            IReadOnlyDictionary<uint, IRoomDefinitionData> pcbRooms = ImportRoomDefinitionData(sourceData, document);

            // The || chain stops at the first detected change, so RulesDrcChanged runs only when
            // the other three report none. The IPCB_Board4 cast gives null when sourceData is some
            // other type.
            if (IsStackupsChanged() || IsImpedancesChanged() || ViaTemplatesChanged() || RulesDrcChanged(document, sourceData as IPCB_Board4))
            {
                // BeginInvoke queues the message at Background priority and returns at once, so
                // the sync never waits for subscribers. Application.Current must exist for this
                // line to work.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new Action(() => { messenger.Send(new SourceDocumentOutdated(this)); }));
            }

            // The task result is always true because SynchronizeScopesImpl returns true
            // unconditionally. Exceptions from the merge come out through the task.
            return Task.Run(() => SynchronizeScopesImpl(document, hierarchyInfo, pcbRooms));
        }

        /// <summary>
        /// Synchronization actions before save.
        /// </summary>
        /// <param name="document">Constraint document.</param>
        /// <param name="sourceData">Source for scope synchronization.</param>
        public void RunSynchronizationBeforeSave(IConstraintDocument document, object sourceData)
        {
            // Before saving, only room definitions are refreshed from the board; the scope
            // hierarchy is left as it is.
            IReadOnlyDictionary<uint, IRoomDefinitionData> pcbRooms = ImportRoomDefinitionData(sourceData, document);
            SynchronizeRoomDefinitionData(document, pcbRooms);
        }

        /// <summary>
        /// Indicates that via templates has been changed.
        /// </summary>
        private bool ViaTemplatesChanged()
        {
            // Without a live provider there is nothing to compare against, so no change is
            // reported.
            if (actualSourceDataProvider is null)
            {
                return false;
            }

            IReadOnlyList<IPadViaTemplateData> docTemplates = boardInformation.GetPadViaTemplates();
            IReadOnlyList<IPadViaTemplateData> docProviderTemplates = actualSourceDataProvider.GetAvailableTemplates();
            // A different number of raw entries is treated as a change without looking at
            // contents.
            if (docTemplates.Count != docProviderTemplates.Count)
            {
                return true;
            }

            // Ids are grouped case-insensitively and the first entry of each group is kept, so
            // "V1" and "v1" collapse into one key on each side.
            var docTemplateMap = docTemplates.GroupBy(p => p.Id, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            var docProviderTemplateMap = docProviderTemplates.GroupBy(p => p.Id, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            foreach (var item in docTemplateMap)
            {
                // A document template whose Id the provider lacks means the template sets differ.
                if (!docProviderTemplateMap.TryGetValue(item.Key, out var template))
                {
                    return true;
                }

                if (!IsPadViaTemplatesEquals(item.Value, template))
                {
                    return true;
                }

                // Matched entries are removed so that only provider-only templates are left after
                // the loop.
                docProviderTemplateMap.Remove(item.Key);
            }

            // Leftovers catch cases the count check misses. For example, document {A, a} and
            // provider {A, C} both have count 2, but the maps become {A} and {A, C}; after A is
            // matched, C remains and the result is true.
            return docProviderTemplateMap.Count != 0;
        }

        /// <summary>
        /// Indicates that datbase layer stacks has been changed.
        /// </summary>
        private bool IsStackupsChanged()
        {
            if (actualSourceDataProvider is null)
            {
                return false;
            }

            IReadOnlyList<ILayerStackData> docStackups = boardInformation.GetLayerStakups();
            IReadOnlyList<ILayerStackData> docProviderStackups = actualSourceDataProvider.GetAvailableLayerStacks();
            if (docStackups.Count != docProviderStackups.Count)
            {
                return true;
            }

            // Unlike the template maps, stack Ids are grouped with the default equality of their
            // type. Duplicate Ids keep the first entry.
            var docStackupMap = docStackups.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());
            var docProviderStackupMap = docProviderStackups.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());
            foreach (var item in docStackupMap)
            {
                if (!docProviderStackupMap.TryGetValue(item.Key, out var stackup))
                {
                    return true;
                }

                // Two stacks with the same Id are compared by name and by their per-layer data.
                if (!IsStackupsEquals(item.Value, stackup))
                {
                    return true;
                }

                // Removing matched stacks leaves only stacks that exist in the provider alone.
                docProviderStackupMap.Remove(item.Key);
            }

            return docProviderStackupMap.Count != 0;
        }

        /// <summary>
        /// Indicates that impedance profiles has been changed.
        /// </summary>
        private bool IsImpedancesChanged()
        {
            if (actualSourceDataProvider is null)
            {
                return false;
            }

            // Differential and single-ended profiles are joined into one list because the provider
            // returns both kinds in a single flat list.
            List<IImpedanceProfileData> rulesImpedances = boardInformation.GetImpedances(ImpedanceProfileType.Differential)
                .Concat(boardInformation.GetImpedances(ImpedanceProfileType.SingleEnded)).ToList();
            IReadOnlyList<IImpedanceProfileData> docProfileImpedances = actualSourceDataProvider.GetAvailableImpedanceProfile();
            if (rulesImpedances.Count != docProfileImpedances.Count)
            {
                return true;
            }

            // Profiles are keyed by Id on both sides, keeping the first of any duplicates.
            var docImpedanceMap = rulesImpedances.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());
            var docProviderImpedanceMap = docProfileImpedances.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());
            foreach (var item in docImpedanceMap)
            {
                if (!docProviderImpedanceMap.TryGetValue(item.Key, out var stackup))
                {
                    return true;
                }

                // Profiles with the same Id must also match in name, type, stack, impedance,
                // tolerance and transmission lines.
                if (!IsImpedancesEquals(item.Value, stackup))
                {
                    return true;
                }

                docProviderImpedanceMap.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Запуск синхронизации скоупов правил.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="sourceData">Источник данных.</param>
        /// <returns>Индикатор завершения.</returns>
        public Task<bool> SynchronizeScopes(IConstraintDocument document, object sourceData)
        {
            // Does the same import and merge as SynchronizeAsync, but skips change detection and
            // the outdated message.
            IScopeHierarchyInfo hierarchyInfo = importer.ImportScopesHierarchy(sourceData, null);
            IReadOnlyDictionary<uint, IRoomDefinitionData> pcbRooms = ImportRoomDefinitionData(sourceData, document);

            return Task.Run(() => SynchronizeScopesImpl(document, hierarchyInfo, pcbRooms));
        }

        /// <summary>
        /// The order matters. The common hierarchy goes first so that xNet scopes already exist
        /// when SynchronizeXNetToNetHierarchy looks them up. Room definitions are filtered against
        /// RoomInstanceIdToScopeData before SynchronizeRoomInstanceIdToScope rebuilds that map, so
        /// the filter sees the map from the previous sync.
        /// </summary>
        private bool SynchronizeScopesImpl(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo, IReadOnlyDictionary<uint, IRoomDefinitionData> pcbRooms)
        {
            SynchronizeCommonScopeHierarchy(document, hierarchyInfo);
            SynchronizeDiffPairToNetHierarchy(document, hierarchyInfo);
            SynchronizeXNetToNetHierarchy(document, hierarchyInfo);
            SynchronizeRoomDefinitionData(document, pcbRooms);
            SynchronizeRoomInstanceIdToScope(document, hierarchyInfo);
            SynchronizePinPairToScopes(document, hierarchyInfo);

            return true;
        }

        private void SynchronizeDiffPairToNetHierarchy(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            // The concrete cast throws InvalidCastException for any other IConstraintDocument
            // implementation.
            var constraintsDocument = (ConstraintsDocument)document;
            foreach (var diffPairToScope in hierarchyInfo.DiffPairToScopes)
            {
                // Each imported diff pair is passed with its scope list exactly as the importer
                // produced it.
                constraintsDocument.AddDiffPair(diffPairToScope.Key, diffPairToScope.Value);
            }
        }

        private void SynchronizeXNetToNetHierarchy(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            var constraintsDocument = (ConstraintsDocument)document;
            foreach (var xNetToNets in hierarchyInfo.XNetToScopes)
            {
                // The imported xNet key is matched to the document's existing extended-net scope
                // by DomainIdentity. Imported xNets with no matching document scope are skipped,
                // not created.
                IScopeData xNet = document.ScopesByType[ScopeType.ExtendedNet].FirstOrDefault(existxNet =>
                    existxNet.DomainIdentity == xNetToNets.Key.DomainIdentity);
                if (xNet is not null)
                {
                    constraintsDocument.AddxNet(xNet, xNetToNets.Value);
                }
            }
        }

        /// <summary>
        /// Синхронизация иерархии каждого типа.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="hierarchyInfo">Иерархия доменного класса с данными по его содержимому.</param>
        private void SynchronizeCommonScopeHierarchy(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            // For each imported scope type, classes are matched to the document's classes by
            // DomainIdentity. Matched classes have their children merged, unmatched imported
            // classes are added, and document classes missing from the source are removed or held.
            foreach (KeyValuePair<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> scopeTypeToScopesMap in hierarchyInfo.Scopes)
            {
                if (!document.Scopes.ContainsKey(scopeTypeToScopesMap.Key))
                {
                    // No scopes of this type in the document
                    AddHierarchyToDocument(document, scopeTypeToScopesMap);
                    // When the document holds no scopes of this type, the whole imported hierarchy
                    // for the type is added and the loop moves on to the next scope type.
                    continue;
                }

                // Two indexes of the document's classes are keyed by DomainIdentity: one to the
                // class scope, one to its child list. Classes with a null or empty identity are
                // never indexed, so they are never updated or removed here. A duplicate identity
                // makes Add throw ArgumentException.
                Dictionary<string, IScopeData> existChildrenScopes = new Dictionary<string, IScopeData>();
                Dictionary<string, IReadOnlyList<IScopeData>> existRootScopes = new Dictionary<string, IReadOnlyList<IScopeData>>();
                foreach (KeyValuePair<IScopeData, IReadOnlyList<IScopeData>> existkeyValuePair in document.Scopes[scopeTypeToScopesMap.Key])
                {
                    if (!string.IsNullOrEmpty(existkeyValuePair.Key.DomainIdentity))
                    {
                        existChildrenScopes.Add(existkeyValuePair.Key.DomainIdentity, existkeyValuePair.Key);
                        existRootScopes.Add(existkeyValuePair.Key.DomainIdentity, existkeyValuePair.Value);
                    }
                }

                foreach (KeyValuePair<IScopeData, IReadOnlyList<IScopeData>> keyValuePair in scopeTypeToScopesMap.Value)
                {
                    string domainIdentity = keyValuePair.Key.DomainIdentity;
                    // An imported class that matches an indexed document class is merged in place.
                    if (!string.IsNullOrEmpty(domainIdentity) && existChildrenScopes.TryGetValue(domainIdentity, out IScopeData rootScope))
                    {
                        // A mutable copy of the existing children, so that matched children can be
                        // crossed off.
                        List<IScopeData> existChildScopes = existRootScopes[domainIdentity].ToList();
                        foreach (IScopeData childScope in keyValuePair.Value)
                        {
                            // Children are matched with Equals, not DomainIdentity. A matched
                            // child takes the imported name and is dropped from the list;
                            // unmatched imported children are added to the class.
                            IScopeData existChildScope = existChildScopes.FirstOrDefault(existChild => existChild.Equals(childScope));
                            if (existChildScope is not null)
                            {
                                ((ScopeData)existChildScope).Name = childScope.Name;
                                existChildScopes.Remove(existChildScope);
                            }
                            else
                            {
                                scopesRepository.AddScopeToClass(document, childScope, rootScope);
                            }
                        }

                        // Children left here are no longer in the source class. A child still in
                        // use stays and is flagged missing, a new child stays untouched, and any
                        // other child is removed from the class.
                        foreach (IScopeData scope in existChildScopes)
                        {
                            if (IsScopeUsing(document, scope))
                            {
                                ((ScopeData)scope).IsMissing = true;
                                continue;
                            }

                            if (scope.IsNew)
                            {
                                continue;
                            }

                            scopesRepository.RemoveScopeFromClass(document, scope, rootScope);
                        }

                        ((ScopeData)rootScope).Name = keyValuePair.Key.Name;
                        // Crossing off the matched identity leaves only classes absent from the
                        // source for the cleanup loop below.
                        existChildrenScopes.Remove(domainIdentity);
                        existRootScopes.Remove(domainIdentity);
                    }
                    else
                    {
                        // An imported class with no document match is created fresh together with
                        // all of its children.
                        AddClassWithChildrenScopes(document, scopeTypeToScopesMap.Key, keyValuePair.Key, keyValuePair.Value);
                    }
                }

                // Each class still indexed here exists in the document but not in the source.
                foreach (KeyValuePair<string, IScopeData> existChildrenScope in existChildrenScopes)
                {
                    // Classes created in the document and not yet saved are kept even though the
                    // source lacks them.
                    if (existChildrenScope.Value.IsNew)
                    {
                        continue;
                    }

                    // The class is removed first. HoldMissingScopeIfUsed then re-adds it as a
                    // missing placeholder if constraints still reference it.
                    scopesRepository.RemoveClassScope(document, existChildrenScope.Value);
                    HoldMissingScopeIfUsed(document, existChildrenScope.Value);

                    foreach (IScopeData value in existRootScopes[existChildrenScope.Key])
                    {
                        // A former child that is in use and found in exactly one class, checked
                        // after the removal above, is moved to the default scope of its type and
                        // flagged missing.
                        if (IsScopeUsing(document, value) && BelongToOneClass(document, value))
                        {
                            scopesRepository.AddScopeToClass(document, value, scopesRepository.GetDefaultScope(value.ScopeType));
                            ((ScopeData)value).IsMissing = true;
                        }
                    }
                }
            }
        }

        private void SynchronizeRoomDefinitionData(IConstraintDocument document, IReadOnlyDictionary<uint, IRoomDefinitionData> pcbRooms)
        {
            // Rooms are synced only when the rules map is a mutable Dictionary; otherwise the
            // method does nothing.
            if (document.RulesByTypesMap is not Dictionary<RuleType, IReadOnlyList<IRuleData>> rulesMap)
            {
                return;
            }

            HashSet<uint> docRoomIds = new HashSet<uint>();
            if (rulesMap.TryGetValue(RuleType.RoomDefinition, out IReadOnlyList<IRuleData> docRooms))
            {
                // ToList takes a snapshot, so removing rooms from docRooms inside the loop does
                // not break the enumeration.
                foreach (RoomDefinitionData docRoom in docRooms.Cast<RoomDefinitionData>().ToList())
                {
                    // A room without pending edits takes every value from its PCB counterpart, or
                    // is dropped if the PCB no longer has it. A room with pending edits keeps its
                    // local values for this pass and only has its flag cleared, so a later sync
                    // overwrites it unless it is edited again.
                    if (!docRoom.HasChangesToSave)
                    {
                        if (pcbRooms.TryGetValue(docRoom.InstanceUniqueId, out var pcbRoom))
                        {
                            docRoom.RoomLocked = pcbRoom.RoomLocked;
                            docRoom.ComponentLocked = pcbRoom.ComponentLocked;
                            docRoom.Placement = pcbRoom.Placement;
                            docRoom.Style = pcbRoom.Style;
                            docRoom.X1 = pcbRoom.X1;
                            docRoom.Y1 = pcbRoom.Y1;
                            docRoom.X2 = pcbRoom.X2;
                            docRoom.Y2 = pcbRoom.Y2;
                            // The bounding-box flag is set whenever PCB values are copied, even
                            // when the coordinates are unchanged.
                            docRoom.IsBoundingBoxChanged = true;
                        }
                        else
                        {
                            (docRooms as List<IRuleData>)?.Remove(docRoom);
                        }
                    }
                    else
                    {
                        docRoom.HasChangesToSave = false;
                    }

                    // Every document room Id is recorded, including dropped ones, so that PCB
                    // rooms already present are not added again below.
                    docRoomIds.Add(docRoom.InstanceUniqueId);
                }
            }

            // A PCB room is added only when neither the room rules nor the room-to-scope map
            // already know its Id. The query is lazy and is evaluated as the loop runs.
            var addedRooms = pcbRooms.Where(p => !docRoomIds.Contains(p.Key) && !document.RoomInstanceIdToScopeData.ContainsKey(p.Key));
            foreach (var addedRoom in addedRooms)
            {
                // The RoomDefinition list is created only when the first new room needs a home.
                if (!rulesMap.TryGetValue(RuleType.RoomDefinition, out IReadOnlyList<IRuleData> roomRules))
                {
                    rulesMap.Add(RuleType.RoomDefinition, roomRules = new List<IRuleData>());
                }

                (roomRules as List<IRuleData>)?.Add(addedRoom.Value);
            }
        }

        private void SynchronizeRoomInstanceIdToScope(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            // The room-to-scope map is cleared and rebuilt from the import, so entries for rooms
            // gone from the board disappear.
            scopesRepository.ClearRoomInstanceIdToScopes(document);

            foreach (var roomToScope in hierarchyInfo.RoomInstanceIdToScope)
            {
                scopesRepository.AddRoomInstanceIdToScope(document, roomToScope.Key, roomToScope.Value);
            }
        }

        private void SynchronizePinPairToScopes(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            // Only pin pairs the document lacks are handled; existing pin pairs are neither
            // updated nor removed.
            var addedPinPairClasses = hierarchyInfo.PinPairToScopes.Where(el => !document.PinPairToScopes.ContainsKey(el.Key));
            foreach (var pinPairClass in addedPinPairClasses)
            {
                // The scope is marked new before AddPinPair and marked saved right after it, so
                // the flag is set only for the duration of the add.
                scopesRepository.MarkScopeAsNew(pinPairClass.Key);

                scopesRepository.AddPinPair(document, pinPairClass.Key, pinPairClass.Value);

                scopesRepository.MarkScopeAsSaved(pinPairClass.Key);
            }
        }

        /// <summary>
        /// Определяет принадлежность скоупа только к одному классу.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="scopeData">Данные скоупа.</param>
        /// <returns>Индикатор принадлежности только к одному классу.</returns>
        private bool BelongToOneClass(IConstraintDocument document, IScopeData scopeData)
        {
            // With no hierarchy for the scope's type, the scope is treated as belonging to a
            // single class.
            if (!document.Scopes.TryGetValue(scopeData.ScopeType, out var scopesHierarchy))
            {
                return true;
            }

            int hostedClassesCount = 0;
            foreach (KeyValuePair<IScopeData, IReadOnlyList<IScopeData>> keyValuePair in scopesHierarchy)
            {
                if (keyValuePair.Value.Contains(scopeData))
                {
                    hostedClassesCount++;
                }

                // Counting stops once a second hosting class is found. For example, a scope listed
                // under classes A and B returns false when B is reached.
                if (hostedClassesCount > 1)
                {
                    return false;
                }
            }

            // Zero hosting classes returns false; only exactly one returns true.
            return hostedClassesCount == 1;
        }

        /// <summary>
        /// Помечает отсутствующий скоуп, если он используется.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="scopeData">Данные скоупа.</param>
        private void HoldMissingScopeIfUsed(IConstraintDocument document, IScopeData scopeData)
        {
            // Unused scopes are left removed; only referenced ones are re-registered and flagged
            // missing.
            if (IsScopeUsing(document, scopeData))
            {
                ScopeData scopeDataImpl;
                // A class scope is re-created from its Identity, name and predefined flag. A plain
                // scope is put under the EditableProperty default scope, whatever its own type.
                if (scopeData.IsClass)
                {
                    scopeDataImpl = (ScopeData)scopesRepository.AddClassScope(document, scopeData.ScopeType, scopeData.Identity,
                        scopeData.Name, null, scopeData.IsPredefined, false);
                }
                else
                {
                    scopesRepository.AddScopeToClass(document, scopeData, scopesRepository.GetDefaultScope(ScopeType.EditableProperty));
                    scopeDataImpl = (ScopeData)scopeData;
                }

                scopeDataImpl.IsMissing = true;
            }
        }

        /// <summary>
        /// Определяет использование скоупа в документе.
        /// </summary>
        /// <param name="document">Документ ограничений.</param>
        /// <param name="scopeToRemove">Данные скоупа для удаления.</param>
        /// <returns>Индикатор использования скоупа в документе.</returns>
        private bool IsScopeUsing(IConstraintDocument document, IScopeData scopeToRemove)
        {
            // A scope counts as in use only if it is a key in the clearance or physical constraint
            // maps.
            return document.ClearanceConstraints.ContainsKey(scopeToRemove) || document.PhysicalConstraints.ContainsKey(scopeToRemove);
        }

        private void AddClassWithChildrenScopes(IConstraintDocument document, ScopeType scopeType, IScopeData root, IReadOnlyList<IScopeData> children)
        {
            // The new class takes the imported root's DomainIdentity and name. The children are
            // attached to the returned class, not to the imported root object.
            IScopeData validParentScope = scopesRepository.AddClassScope(document, scopeType, root.DomainIdentity, root.Name, null, root.IsPredefined, false);

            foreach (IScopeData child in children)
            {
                scopesRepository.AddScopeToClass(document, child, validParentScope);
            }
        }

        private void AddHierarchyToDocument(IConstraintDocument document, KeyValuePair<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> scopeTypeToScopesMap)
        {
            foreach (KeyValuePair<IScopeData, IReadOnlyList<IScopeData>> keyValuePair in scopeTypeToScopesMap.Value)
            {
                // Every imported class of the type is added with its children, with no matching
                // against the document.
                AddClassWithChildrenScopes(document, scopeTypeToScopesMap.Key, keyValuePair.Key, keyValuePair.Value);
            }
        }

        private bool IsPadViaTemplatesEquals(IPadViaTemplateData source, IPadViaTemplateData target)
        {
            // The same instance is equal without comparing fields.
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            // The comparison is exact, including Id, even though the maps matched Ids
            // case-insensitively. So "V1" paired with "v1" still counts as changed.
            return source.Id == target.Id && source.Type == target.Type && source.Name == target.Name
                && source.Description == target.Description && source.Source == target.Source
                && source.HoleSize.Equals(target.HoleSize) && source.MinDiameter.Equals(target.MinDiameter)
                && source.MaxDiameter.Equals(target.MaxDiameter);
        }

        private bool IsStackupsEquals(ILayerStackData source, ILayerStackData target)
        {
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            if (source.Name != target.Name)
            {
                return false;
            }

            // Different layer counts make the stacks unequal without any per-layer comparison.
            if (source.AvailableLayers.Count != target.AvailableLayers.Count)
            {
                return false;
            }

            // Copying the target layers into a dictionary lets matched layers be removed, so any
            // layer still present after the loop exists only in the target.
            var metadata = target.AvailableLayers.ToDictionary(x => x.Key, x => x.Value);
            foreach (KeyValuePair<uint, ILayerData> pair in source.AvailableLayers)
            {
                if (!metadata.TryGetValue(pair.Key, out var layer))
                {
                    return false;
                }

                if (!IsLayersEquals(pair.Value, layer))
                {
                    return false;
                }

                metadata.Remove(pair.Key);
            }

            return metadata.Count == 0;
        }

        private bool IsLayersEquals(ILayerData source, ILayerData target)
        {
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            // Two layers match only when order, Id, name, color and type are all equal.
            return source.Order == target.Order
                && source.LayerId == target.LayerId && source.LayerName == target.LayerName
                && source.LayerColor == target.LayerColor && source.LayerType == target.LayerType;
        }

        private bool IsImpedancesEquals(IImpedanceProfileData source, IImpedanceProfileData target)
        {
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            if (source.Name != target.Name)
            {
                return false;
            }

            if (source.Type != target.Type)
            {
                return false;
            }

            if (source.LayerStackId != target.LayerStackId)
            {
                return false;
            }

            if (source.Impedance != target.Impedance)
            {
                return false;
            }

            if (source.Tolerance != target.Tolerance)
            {
                return false;
            }

            // A quick count check on TransmissionLines happens before the per-stack comparison.
            if (source.TransmissionLines.Count != target.TransmissionLines.Count)
            {
                return false;
            }

            // For each stack Id in the source, the target must have the same stack, and the
            // layer-keyed lines must match one to one.
            foreach (Guid key in source.TransmissionLinesForStack.Keys.ToList())
            {
                // Lines are keyed by LayerId, keeping the first line found for each layer.
                var sourceTransmission = source.TransmissionLinesForStack[key]
                    .GroupBy(p => p.LayerId)
                    .ToDictionary(
                        g => g.Key,
                        g => g.First());
                if (!target.TransmissionLinesForStack.ContainsKey(key))
                {
                    return false;
                }

                var targetTransmission = target.TransmissionLinesForStack[key]
                    .GroupBy(p => p.LayerId)
                    .ToDictionary(
                        g => g.Key,
                        g => g.First());
                foreach (KeyValuePair<uint, ITraceImpedanceData> pair in sourceTransmission)
                {
                    if (!targetTransmission.TryGetValue(pair.Key, out var transmission))
                    {
                        return false;
                    }

                    if (!IsTransmissionEquals(pair.Value, transmission))
                    {
                        return false;
                    }

                    targetTransmission.Remove(pair.Key);
                }

                // Target lines on layers the source stack lacks make the profiles unequal.
                if (targetTransmission.Count != 0)
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsTransmissionEquals(ITraceImpedanceData source, ITraceImpedanceData target)
        {
            // Nullable widths and gaps use Nullable.Equals, so two nulls are equal while null and
            // a value are not. The sub-stack Id, width and gap use Equals.
            return source.SubStackId.Equals(target.SubStackId) && source.LayerId == target.LayerId &&
                   source.LayerName == target.LayerName &&
                   source.RefTopLayerId == target.RefTopLayerId && source.RefTopLayerName == target.RefTopLayerName &&
                   source.RefBottomLayerId == target.RefBottomLayerId &&
                   source.RefBottomLayerName == target.RefBottomLayerName &&
                   Nullable.Equals(source.TraceMinWidth, target.TraceMinWidth) &&
                   source.TraceWidth.Equals(target.TraceWidth) && Nullable.Equals(source.TraceMaxWidth, target.TraceMaxWidth) &&
                   Nullable.Equals(source.TraceMinGap, target.TraceMinGap) &&
                   source.TraceGap.Equals(target.TraceGap) && Nullable.Equals(source.TraceMaxGap, target.TraceMaxGap) &&
                   source.IsEnabled == target.IsEnabled && source.IsValid == target.IsValid;
        }
    }
}
