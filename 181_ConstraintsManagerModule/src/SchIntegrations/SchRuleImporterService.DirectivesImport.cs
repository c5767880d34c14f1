/*
 * Imports schematic constraint directives into a constraints document in stages, and all stages
 * share one set of name-keyed scope maps and an import-status tracker. InitializeDirectivesImport
 * builds that state from the document's existing scopes. CollectDirectivesImportActions then turns
 * the schematic's nets, net classes, differential pairs and pair classes into add, update and
 * remove actions. ApplyDirectivesImportActionsToConstraintManager runs the adds and updates before
 * the removals, imports rules, rebuilds the directive scope content and marks the directives as
 * imported. It then discards the shared state, so every cycle must start with a new
 * initialization. Smaller helpers copy constraint nodes into a scope and apply the schematic's
 * unit system.
 */
using ConstraintsManager.Contracts.CacheManagers.SingleObject;
using ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.DifferentialPairs;
using ConstraintsManager.Contracts.DataModels.NetClasses;
using ConstraintsManager.Contracts.DataModels.Nets;
using ConstraintsManager.Contracts.DataModels.Objects;
using ConstraintsManager.Contracts.DataModels.ObjectStatus;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Rules;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Settings;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.SchIntegrations.DirectivesImport;
using ConstraintsManager.UI.Helpers;
using LayerObjInterfaces;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace ConstraintsManager.Module.SchIntegrations
{
    internal partial class SchRuleImporterService : BaseRuleImporterService, IRuleImporterService, IDirectivesImporterManager
    {
        #region Implementation

        /// <summary>
        /// Records, for each net, the scopes of one scope type in the hierarchy's net-to-scopes
        /// table. Each net name is resolved through netScopesMap with the indexer, so every key in
        /// netNameToScopes must already be mapped there or a KeyNotFoundException is thrown.
        /// </summary>
        private void AssignScopesToNets(IScopeHierarchyInfo hierarchyInfo,
             IReadOnlyDictionary<string, List<IScopeData>> netNameToScopes,
            ScopeType scopesType)
        {
            foreach (KeyValuePair<string, List<IScopeData>> netNameToScopePair in netNameToScopes)
            {
                // netScopesMap ignores case, so the names "clk" and "CLK" resolve to the same
                // scope, and the later pair overwrites the earlier one's entry for this scope
                // type.
                if (hierarchyInfo.NetsToScopes.TryGetValue(netScopesMap[netNameToScopePair.Key], out var netData))
                {
                    ((Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>)netData)[scopesType] = netNameToScopePair.Value;
                }
                else
                {
                    // A net seen for the first time gets a fresh Dictionary. That keeps the cast
                    // in the branch above valid for every entry this method adds.
                    hierarchyInfo.NetsToScopes.Add(netScopesMap[netNameToScopePair.Key],
                                                   new Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>() { { scopesType, netNameToScopePair.Value } });
                }
            }
        }

        #endregion
        /// <summary>
        /// Copies every constraint node of the schematic container into the document under the
        /// given scope, keeping the container's index order.
        /// </summary>
        private void ImportConstraintNodes(IConstraintDocument document,
                                           IScopeData scopeData,
                                           ISchConstraintNodesContainer nodesContainer)
        {
            // Requires the concrete ConstraintsDocument, because AddConstraintNode is only
            // reachable through it. Any other IConstraintDocument throws InvalidCastException
            // here.
            var internalDocument = (ConstraintsDocument)document;

            int constraintNodesCount = nodesContainer.GetConstraintNodeCount();
            for (int i = 0; i < constraintNodesCount; i++)
            {
                ISchConstraintNode node = nodesContainer.GetConstraintNode(i);
                // Carries over the component and pin identity together with the from-to role,
                // order id and index, so the from-to position of each node is kept alongside the
                // part it refers to.
                ConstraintNodeData nodeData = new ConstraintNodeData(node.GetDesignator(),
                                                                     node.IsDiscreteComponent(),
                                                                     node.GetPinUniqueId(),
                                                                     node.GetComponentUniqueId(),
                                                                     node.GetFromToRole(),
                                                                     node.GetFromToOrderId(),
                                                                     node.GetFromToIndex());
                internalDocument.AddConstraintNode(scopeData, nodeData);
            }
        }

        /// <summary>
        /// Applies the schematic's unit system to the repository settings. A source that is not an
        /// ISchConstraintsManager, or a unit string that does not parse, leaves the settings
        /// unchanged.
        /// </summary>
        private void ImportSettings(object sourceData)
        {
            if (!(sourceData is ISchConstraintsManager schConstraintsManager))
            {
                return;
            }

            // Enum.TryParse without an ignore-case flag is case-sensitive, so the string must
            // match a UnitSystem member name exactly (or be a numeric value) to take effect.
            if (Enum.TryParse(schConstraintsManager.GetSettings().GetUnitSystem(), out Melnotro.Data.Dimensional.UnitSystem unitSystem))
            {
                Repository.Settings.ChangeUnitSystem(unitSystem);
            }
        }

        #region IDirectivesImporterManager

        /// <summary>
        /// First call of an import cycle. It replaces all shared maps and the status tracker, so
        /// data left over from an earlier cycle is never reused. It returns false when the maps
        /// cannot be filled from the document.
        /// </summary>
        public bool InitializeDirectivesImport(IConstraintDocument document)
        {
            bool initializationIsSuccessful = true;

            // The four name maps compare ordinally and ignore case, so a schematic name matches a
            // document scope whatever its casing.
            netScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            netClassScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            differentialPairScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            differentialPairClassScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            // Parameter unique ids are matched case-sensitively, because this map uses the default
            // string comparer.
            paramUniqueIdToScope = new Dictionary<string, IScopeData>();
            // importStatus is built from the document and later tells the collectors which
            // schematic objects and constraints were already imported.
            importStatus =  new DirectivesImportStatus(document);

            try
            {
                FillCollections(document);
            }
            catch
            {
                // Any exception from FillCollections (for example, two scopes whose names differ
                // only by case) is swallowed and reported as false. The maps may then be only
                // partly filled.
                initializationIsSuccessful = false;
            }

            return initializationIsSuccessful;
        }

        /// <summary>
        /// Convenience path that runs collection and application back to back.
        /// InitializeDirectivesImport must still have been called first.
        /// </summary>
        public void ImportFromDirectives(IConstraintDocument document,
            object sourceData,
            out bool anyModificationsMade)
        {
            IReadOnlyCollection<IDirectiveImportAction> directiveImportActions =
                CollectDirectivesImportActions(document, sourceData);
            ApplyDirectivesImportActionsToConstraintManager(document, 
                sourceData, 
                directiveImportActions, 
                out anyModificationsMade);
        }

        /// <summary>
        /// Builds the full action list in a fixed order: nets, then net classes, then differential
        /// pairs, then differential pair classes. It returns null, not an empty list, when the
        /// source is not an ISchConstraintsManager.
        /// </summary>
        public IReadOnlyCollection<IDirectiveImportAction> CollectDirectivesImportActions(IConstraintDocument document, object sourceData)
        {
            if (!(sourceData is ISchConstraintsManager schConstraintsManager))
            {
                return null;
            }

            List<IDirectiveImportAction> directiveImportActions = new List<IDirectiveImportAction>();

            // These collectors are lazy iterators. Nothing is read from the schematic until
            // AddRange enumerates each one below, so the shared maps and importStatus must still
            // be populated at that point.
            IEnumerable<IDirectiveImportAction> netDirectiveImportActions = CollectNets(schConstraintsManager);
            IEnumerable<IDirectiveImportAction> netClassDirectiveImportActions =
                CollectDirectiveNetClassScopes(document, schConstraintsManager);
            IEnumerable<IDirectiveImportAction> diffPairDirectiveImportActions =
                CollectDirectiveDiffPairsScopes(document, schConstraintsManager);
            IEnumerable<IDirectiveImportAction> diffPairClassesDirectiveImportActions =
                CollectDirectiveDiffPairClassesScopes(document, schConstraintsManager);


            directiveImportActions.AddRange(netDirectiveImportActions);
            directiveImportActions.AddRange(netClassDirectiveImportActions);
            directiveImportActions.AddRange(diffPairDirectiveImportActions);
            directiveImportActions.AddRange(diffPairClassesDirectiveImportActions);
            return directiveImportActions;
        }

        /// <summary>
        /// Unpacks XNet differential pairs before directives are imported. AfterImportDirectives
        /// repacks them, so the two calls should bracket the import.
        /// </summary>
        public void BeforeImportDirectives(IConstraintDocument document)
        {
            Repository.DiffPairs.UnpackXNetDiffPairs(document, Repository);
        }

        public void AfterImportDirectives(IConstraintDocument document)
        {
            Repository.DiffPairs.PackXNetDiffPairs(document, Repository);
        }

        /// <summary>
        /// Executes the collected actions against the document and reports through
        /// anyModificationsMade whether anything changed. The shared import state is cleared on
        /// exit, including when an exception escapes.
        /// </summary>
        public void ApplyDirectivesImportActionsToConstraintManager(IConstraintDocument document,
            object sourceData,
            IReadOnlyCollection<IDirectiveImportAction> directiveImportActions,
            out bool anyModificationsMade)
        {
            anyModificationsMade = false;
            if (!(sourceData is ISchConstraintsManager schConstraintsManager))
            {
                return;
            }

            try
            {
                // Additions and updates run before removals, so new or resized classes exist
                // before stale ones are dropped.
                foreach (AddOrUpdateDirectiveImportActionBase addOrUpdateDirectiveImportAction in
                         directiveImportActions.OfType<AddOrUpdateDirectiveImportActionBase>())
                {
                    // The action is dispatched by the runtime type of its schematic object. An
                    // object that matches none of the three cases is passed over without any
                    // change.
                    switch (addOrUpdateDirectiveImportAction.SchConstraintObject)
                    {
                        case ISchConstraintNetClass netClass:
                            AddOrUpdateDirectiveNetClass(document, netClass, ref anyModificationsMade);
                            break;
                        case ISchConstraintDifferentialPair differentialPair:
                            AddOrUpdateDirectiveDiffPair(document, 
                                addOrUpdateDirectiveImportAction, 
                                differentialPair,
                                ref anyModificationsMade);
                            break;
                        case ISchConstraintDifferentialPairClass differentialPairClass:
                            AddOrUpdateDirectiveDiffPairClass(document, differentialPairClass, ref anyModificationsMade);
                            break;
                    }
                }

                foreach (RemoveDirectiveImportAction removeDirectiveImportAction in
                         directiveImportActions.OfType<RemoveDirectiveImportAction>())
                {
                    // A net-class removal acts only on class scopes. A differential-pair removal
                    // acts on a pair class or on a single pair, depending on IsClass.
                    switch (removeDirectiveImportAction.ScopeType)
                    {
                        case ScopeType.NetClass:
                            if (removeDirectiveImportAction.IsClass)
                            {
                                RemoveDirectiveClass(document, removeDirectiveImportAction.BaseScope, ref anyModificationsMade);
                            }

                            break;
                        case ScopeType.DifferentialPair:
                            if (removeDirectiveImportAction.IsClass)
                            {
                                RemoveDirectiveClass(document, removeDirectiveImportAction.BaseScope, ref anyModificationsMade);
                            }
                            else if (!removeDirectiveImportAction.IsClass)
                            {
                                RemoveDirectiveDiffPair(document, removeDirectiveImportAction.BaseScope, ref anyModificationsMade);
                            }

                            break;
                    }
                }

                // Rules are imported and directive scopes rebuilt only when at least one action
                // exists. With an empty list, the method skips that work and still sets
                // anyModificationsMade to true.
                if (directiveImportActions.Any())
                {
                    ImportDirectiveRules(document, schConstraintsManager, ref anyModificationsMade);
                    UpdateDirectivesScopes(document, sourceData);
                }
                else
                {
                    anyModificationsMade = true;
                }
                
                // Marks the schematic's directives as imported, so the next cycle's collectors
                // skip them through IsDirectiveAlreadyImported.
                importStatus.SetDirectivesAsImported(schConstraintsManager);
            }
            finally
            {
                // Clearing these fields ends the cycle: any later collect, apply or scope update
                // needs a new InitializeDirectivesImport call.
                netScopesMap = null;
                netClassScopesMap = null;
                differentialPairScopesMap = null;
                differentialPairClassScopesMap = null;
                paramUniqueIdToScope = null;
                importStatus = null;
            }
        }

        /// <summary>
        /// Rebuilds the document's directive constraint tables and its scope-to-members lists from
        /// the schematic. It reads netScopesMap and differentialPairScopesMap, so it only works
        /// while an import cycle is initialized, as when
        /// ApplyDirectivesImportActionsToConstraintManager calls it.
        /// </summary>
        public void UpdateDirectivesScopes(IConstraintDocument document,
            object sourceData)
        {
            if (sourceData is not ISchConstraintsManager schConstraintsManager)
            {
                return;
            }

            if (document is not ConstraintsDocument internalDocument)
            {
                return;
            }

            // Constraint loading needs an IPCB_Board4 from the data provider. Without one, the
            // method returns before clearing anything, so the existing directive tables stay as
            // they were.
            if (Repository.DataProvider.GetSourceBoard() is not PCBInterfaces.IPCB_Board4 board)
            {
                return;
            }

            InitializeDirectiveConstraints(sourceData);
            // The four collections are cleared before the loops below, so their content reflects
            // only the current schematic and never mixes with an earlier run.
            internalDocument.DirectivePhysicalConstraints.Clear();
            internalDocument.DirectiveElectricalNetsConstraints.Clear();
            internalDocument.DirectiveElectricalDiffPairsConstraints.Clear();
            internalDocument.ScopesToDirectiveContent.Clear();

            int netCount = schConstraintsManager.GetConstraintNetCount();
            for (int i = 0; i < netCount; i++)
            {
                ISchConstraintNet schNet = schConstraintsManager.GetConstraintNet(i);
                // Only nets already known to netScopesMap (members of predefined net classes) get
                // their directive constraints loaded. Other nets are skipped.
                if (netScopesMap.TryGetValue(schNet.GetName(), out IScopeData netScope))
                {
                    ImportDirectiveConstraints(schNet, netScope);
                }
            }
            
            int netClassesCount = schConstraintsManager.GetDirectiveConstraintNetClassCount();
            for (int i = 0; i < netClassesCount; i++)
            {
                ISchConstraintNetClass schNetClass = schConstraintsManager.GetDirectiveConstraintNetClass(i);

                if (schNetClass is not ISchConstraintDirectiveOwner schDirectiveOwner)
                {
                    continue;
                }

                // The ContainsKey check keeps the first schematic class that maps to a given
                // scope. A later class that resolves to the same scope is ignored and does not
                // load its constraints twice.
                if (TryGetDirectiveOwnerMatchingScope(schDirectiveOwner,
                    ScopeType.NetClass,
                    true,
                    out IScopeData scope) && !internalDocument.ScopesToDirectiveContent.ContainsKey(scope))
                {
                    List<string> netClassNets = new List<string>();

                    for (int nn = schNetClass.GetConstraintObjectCount(), k = 0; k < nn; k++)
                    {
                        ISchConstraintObject schConstraintObject = schNetClass.GetConstraintObject(k);
                        netClassNets.Add(schConstraintObject.GetName());
                    }

                    // Member names are sorted, so the stored content does not depend on the
                    // schematic's member order. For example, members "B" and "A" are stored as
                    // ["A", "B"].
                    netClassNets.Sort();
                    internalDocument.ScopesToDirectiveContent.Add(scope, netClassNets);
                    ImportDirectiveConstraints(schNetClass, scope);
                }
            }

            int diffPairCount = schConstraintsManager.GetDirectiveConstraintDifferentialPairCount();
            for (int i = 0; i < diffPairCount; i++)
            {
                ISchConstraintDifferentialPair schDiffPair = schConstraintsManager.GetDirectiveConstraintDifferentialPair(i);

                if (differentialPairScopesMap.TryGetValue(schDiffPair.GetName(), out IScopeData differentialPairScope))
                {
                    // A pair's content is its two net names, sorted. For example, positive "USB_P"
                    // and negative "USB_N" are stored as ["USB_N", "USB_P"], whichever net is
                    // positive.
                    List<string> netClassNets = new List<string>
                    {
                        schDiffPair.GetPositiveConstraintNet().GetName(),
                        schDiffPair.GetNegativeConstraintNet().GetName()
                    };
                    netClassNets.Sort();
                    // Unlike the class loops, this uses Add without a ContainsKey check, so two
                    // schematic pairs that map to the same scope throw ArgumentException.
                    internalDocument.ScopesToDirectiveContent.Add(differentialPairScope, netClassNets);
                    ImportDirectiveConstraints(schDiffPair, differentialPairScope);
                }
            }

            int diffPairClassesCount = schConstraintsManager.GetDirectiveConstraintDifferentialPairClassCount();
            for (int i = 0; i < diffPairClassesCount; i++)
            {
                ISchConstraintDifferentialPairClass schDifferentialPairClass =
                    schConstraintsManager.GetDirectiveConstraintDifferentialPairClass(i);

                // Pair classes are matched against DifferentialPair scopes with the class flag
                // set, and a class whose scope already has content is skipped, as in the net-class
                // loop.
                if (schDifferentialPairClass is not ISchConstraintDirectiveOwner schDirectiveOwner ||
                    !TryGetDirectiveOwnerMatchingScope(schDirectiveOwner, ScopeType.DifferentialPair, true,
                        out IScopeData diffPairClassScope))
                {
                    continue;
                }

                if (internalDocument.ScopesToDirectiveContent.ContainsKey(diffPairClassScope))
                {
                    continue;
                }

                List<string> diffPairClassNets = new List<string>();

                for (int k = 0, dc = schDifferentialPairClass.GetConstraintObjectCount(); k < dc; k++)
                {
                    ISchConstraintObject schConstraintObject = schDifferentialPairClass.GetConstraintObject(k);
                    diffPairClassNets.Add(schConstraintObject.GetName());
                }

                diffPairClassNets.Sort();
                internalDocument.ScopesToDirectiveContent.Add(diffPairClassScope,diffPairClassNets);
                ImportDirectiveConstraints(schDifferentialPairClass, diffPairClassScope);
            }

            // Loads every directive constraint on the object into the given scope, together with
            // the directive owner resolved for that constraint. The loaded result is discarded,
            // because only the document side effects are needed.
            void ImportDirectiveConstraints(ISchConstraintObject constraintObject, IScopeData scope)
            {
                int constraintsCount = constraintObject.GetDirectiveConstraintCount();
                for (int j = 0; j < constraintsCount; j++)
                {
                    ISchConstraint schConstraint = constraintObject.GetDirectiveConstraint(j);
                    ISchConstraintDirectiveOwner constraintDirectiveOwner =
                        GetConstraintDirectiveOwner(schConstraint, constraintObject);

                    LoadConstraint(board, document, schConstraint, scope, out var _, false, constraintDirectiveOwner);
                }
            }
        }

        #endregion IDirectivesImporterManager

        #region Private - CollectDirectivesImportActions

        /// <summary>
        /// Fills the shared maps from the document's live scopes. Member nets and pairs are mapped
        /// only when they belong to a predefined class. Add throws on duplicate names, and because
        /// the maps ignore case, "GND" and "gnd" also collide.
        /// </summary>
        private void FillCollections(IConstraintDocument document)
        {
            // Prepare scopes mapping
            var netClasses = document.Scopes[ScopeType.NetClass];
            
            // Only class scopes that are not deleted are mapped. Deleted classes therefore cannot
            // be matched by name during collection.
            var netScopes = netClasses
                .Keys
                .Where(netScope => netScope.IsClass && !netScope.IsDeleted);
            foreach (IScopeData netClass in netScopes)
            {
                netClassScopesMap.Add(netClass.Name, netClass);
                if (netClass.IsPredefined)
                {
                    // Members of predefined net classes are added without an IsDeleted filter,
                    // whereas the differential-pair branch below filters deleted members out.
                    foreach (IScopeData net in netClasses[netClass])
                    {
                        netScopesMap.Add(net.Name, net);
                    }
                }
            }

            var differentialPairs = document.Scopes[ScopeType.DifferentialPair];

            var differentialPairsScopes = differentialPairs
                .Keys
                .Where(differentialPairScope => differentialPairScope.IsClass && !differentialPairScope.IsDeleted);

            foreach (IScopeData diffPairClass in differentialPairsScopes)
            {
                differentialPairClassScopesMap.Add(diffPairClass.Name, diffPairClass);
                if (diffPairClass.IsPredefined)
                {
                    var diffPairScopes = differentialPairs[diffPairClass].Where(s => !s.IsDeleted);

                    foreach (IScopeData diffPairScope in diffPairScopes)
                    {
                        differentialPairScopesMap.Add(diffPairScope.Name, diffPairScope);
                    }
                }
            }

            // Prepare map for parameters Unique Id to scope
            foreach (KeyValuePair<IScopeData, IReadOnlyCollection<string>> scopeToParamsUniqueIds in
                     document.SchConstraintDirectivesData.ScopeToOriginDirectiveParamsIds)
            {
                // When several scopes list the same parameter id, the first scope met in the
                // document's enumeration keeps it, and later ones are ignored.
                foreach (string paramUniqueId in scopeToParamsUniqueIds.Value)
                {
                    if (!paramUniqueIdToScope.ContainsKey(paramUniqueId))
                    {
                        paramUniqueIdToScope.Add(paramUniqueId, scopeToParamsUniqueIds.Key);
                    }
                }
            }
        }
        
         /// <summary>
         /// Lazily yields the directive constraints of an object that have not been imported yet.
         /// If the object as a whole is already marked imported, it yields nothing, even if some of
         /// its constraints are new.
         /// </summary>
         private IEnumerable<ISchConstraint> CollectConstraints(ISchConstraintObject constraintObjects)
        {
            if (importStatus.IsDirectiveAlreadyImported(constraintObjects))
            {
                yield break;
            }
            
            int objDirectiveConstraintsCount = constraintObjects.GetDirectiveConstraintCount();
            for (int i = 0; i < objDirectiveConstraintsCount; i++)
            {
                ISchConstraint schConstraint = constraintObjects.GetDirectiveConstraint(i);
                
                if (!importStatus.IsDirectiveAlreadyImported(schConstraint))
                {
                    yield return schConstraint;
                }
            }
        }

        /// <summary>
        /// Produces one action per schematic net that still has unimported constraints. Nets with
        /// nothing new produce no action.
        /// </summary>
        private IEnumerable<IDirectiveImportAction> CollectNets(ISchConstraintsManager schConstraintsManager)
        {
            int netsCount = schConstraintsManager.GetConstraintNetCount();
            
            for (int i = 0; i < netsCount; i++)
            {
                ISchConstraintNet schNet = schConstraintsManager.GetConstraintNet(i);

                // The constraints are materialized here, so the emptiness check and the action
                // share one snapshot of importStatus.
                List<ISchConstraint> schConstraints = CollectConstraints(schNet).ToList();
                
                if (!schConstraints.Any())
                {
                    continue;
                }

                // A net whose name is already mapped becomes an update of that scope. Any other
                // net becomes an add with no base scope.
                if (netScopesMap.TryGetValue(schNet.GetName(), out IScopeData netScope))
                {
                    yield return new UpdateDirectiveImportAction(schNet)
                    {
                        BaseScope = netScope,
                        Constraints = schConstraints
                    };
                }
                else
                {
                    yield return new AddDirectiveImportAction(schNet)
                    {
                        Constraints = schConstraints
                    };
                }
            }
        }

        /// <summary>
        /// Diffs the schematic's directive net classes against the document's net-class scopes,
        /// yielding adds for new classes, updates for membership changes, and removals for
        /// directive-origin classes that are gone.
        /// </summary>
        private IEnumerable<IDirectiveImportAction> CollectDirectiveNetClassScopes(
            IConstraintDocument document,
            ISchConstraintsManager schConstraintsManager)
        {
            var netScopesToNetClassScopes = document.Scopes[ScopeType.NetClass];
            // The membership lookup needs the concrete Dictionary type. If the document exposes
            // another type, the iterator yields nothing at all, not even removals.
            if (netScopesToNetClassScopes is not Dictionary<IScopeData, IReadOnlyList<IScopeData>> netScopes)
            {
                yield break;
            }

            // Collects the existing scopes matched in this pass. The removal loop below spares
            // these scopes.
            HashSet<IScopeData> processedNetClasses = new HashSet<IScopeData>();
        
            int directiveNetClassesCount = schConstraintsManager.GetDirectiveConstraintNetClassCount();
            for (int i = 0; i < directiveNetClassesCount; i++)
            {
                ISchConstraintNetClass schNetClass = schConstraintsManager.GetDirectiveConstraintNetClass(i);

                // Predefined schematic classes are skipped here, because their nets are already
                // handled through netScopesMap by the net collector.
                if (schNetClass.IsPredefined())
                {
                    continue;
                }

                if (schNetClass is not ISchConstraintDirectiveOwner schDirectiveOwner)
                {
                    continue;
                }
                
                List<IScopeData> netsOfClass = new List<IScopeData>();

                // Only members that are nets and whose names are in netScopesMap are kept. Other
                // members are dropped from the class membership used for the diff.
                for (int j = 0, k = schNetClass.GetConstraintObjectCount(); j < k; j++)
                {
                    var schNet = schNetClass.GetConstraintObject(j) as ISchConstraintNet;
                    if (schNet is not null && netScopesMap.TryGetValue(schNet.GetName(), out IScopeData netScope))
                    {
                        netsOfClass.Add(netScope);
                    }
                }

                if (IsDirectiveOwnerAlreadyImported(schDirectiveOwner, 
                        ScopeType.NetClass, 
                        true,
                        out IScopeData existingNetClass))
                {
                    processedNetClasses.Add(existingNetClass);
                    if (netScopes.TryGetValue(existingNetClass, 
                            out IReadOnlyList<IScopeData> scopeNets))
                    {
                        // The two set differences give the membership change. For example, an
                        // existing scope {A, B} and schematic members {B, C} give add [C] and
                        // remove [A]. Except also drops duplicates.
                        List<IScopeData> subScopesToAdd = netsOfClass.Except(scopeNets).ToList();
                        List<IScopeData> subScopesToRemove = scopeNets.Except(netsOfClass).ToList();

                        // If the membership is unchanged, no action is produced for this class,
                        // even if it carries constraints that were not yet imported.
                        if (subScopesToAdd.Count != 0 || subScopesToRemove.Count != 0)
                        {
                            yield return new UpdateDirectiveImportAction(schNetClass)
                            {
                                BaseScope = existingNetClass,
                                SubScopesToAdd = subScopesToAdd,
                                SubScopesToRemove = subScopesToRemove,
                                Constraints = CollectConstraints(schNetClass).ToList()
                            };
                        }
                    }
                }
                else
                {
                    // A class unknown to the document but already marked imported is not added
                    // again.
                    if (importStatus.IsDirectiveAlreadyImported(schNetClass))
                    {
                        continue;
                    }
                    
                    yield return new AddDirectiveImportAction(schNetClass)
                    {
                        SubScopesToAdd = netsOfClass.ToList(),
                        Constraints = CollectConstraints(schNetClass).ToList()
                    };
                }
            }
            
            // Mark all the Net Classes from Scope Manager that are not processed as deleted
            foreach (var scopeNetsPair in netScopes)
            {
                // A scope is removed only if it is a live, non-predefined net-class scope,
                // originated from directive parameters, and was not matched above. Classes the
                // user created outside directives are therefore never removed here.
                IScopeData netScope = scopeNetsPair.Key;
                if (netScope.ScopeType != ScopeType.NetClass || 
                    !netScope.IsClass || 
                    netScope.IsDeleted ||
                    netScope.IsPredefined ||
                    !document.SchConstraintDirectivesData.ScopeToOriginDirectiveParamsIds.ContainsKey(netScope) ||
                    processedNetClasses.Contains(netScope))
                {
                    continue;
                }
                
                // The removal runs after the main loop inside the same iterator. Because
                // processedNetClasses is complete only at that point, the sequence must be
                // enumerated fully to give correct removals.
                yield return new RemoveDirectiveImportAction
                {
                    BaseScope = netScope
                };
            }
        }
        #endregion
    }
}
