/*
 * Builds the scope hierarchy that constraint import works from, reading nets, net classes,
 * differential pairs, xNets, pin pairs and their classes out of a schematic constraints manager.
 * ImportScopesHierarchy runs four collectors in a fixed order, and each one adds a
 * class-to-members dictionary under its scope type plus side maps such as pair-to-nets. The
 * collectors also fill name-keyed lookup maps that live on the service, and later collectors read
 * what earlier ones stored: differential pairs and xNets look up net scopes created during net
 * collection. Directive parameter unique IDs are also tied to the class or pair scope that first
 * claims them.
 */
using System.Collections.Generic;

using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Services.Repository.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.PcbIntegrations;
using RT_SchConstraintsManager;
using System;
using ConstraintsManager.UI.Helpers;
using System.Runtime.CompilerServices;

namespace ConstraintsManager.Module.SchIntegrations {
    partial class SchRuleImporterService : BaseRuleImporterService {
        /// <summary>
        /// Creates one default rule per rule type for the document and registers it with the
        /// physical or electrical domain. The stackup-layer rule object is registered twice, once
        /// as a physical default and once as the differential-pair default.
        /// </summary>
        private void ImportDefaultRules(IConstraintDocument document) {
            var physicalMaterialDefaultRule = Repository.Rules.CreateDefaultRule(RuleType.PhysicalMaterialSetRule, document);
            Repository.PhysicalDomain.AddDefaultPhysicalRule(document, physicalMaterialDefaultRule);
            var physicalStackUpDefaultRule = Repository.Rules.CreateDefaultRule(RuleType.PhysicalStackupLayerReference, document);
            Repository.PhysicalDomain.AddDefaultPhysicalRule(document, physicalStackUpDefaultRule);
            var physicalLayerMappingBlindBuried = Repository.Rules.CreateDefaultRule(RuleType.PhysicalLayerMappingBlindBuried, document);
            Repository.PhysicalDomain.AddDefaultPhysicalRule(document, physicalLayerMappingBlindBuried);
            var physicalLayerMappingRule = Repository.Rules.CreateDefaultRule(RuleType.PhysicalLayerMappingRule, document);
            Repository.PhysicalDomain.AddDefaultPhysicalRule(document, physicalLayerMappingRule);
            var layerNamesDefaultRule = Repository.Rules.CreateDefaultRule(RuleType.ElectricalNetRule, document);
            Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, layerNamesDefaultRule);
            var electricalClearanceDefaultRule = Repository.Rules.CreateDefaultRule(RuleType.ElectricalClearance, document);
            Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, electricalClearanceDefaultRule);
            Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, physicalStackUpDefaultRule);
        }

        /// <summary>
        /// Any source that is not an ISchConstraintsManager yields an empty hierarchy, and the
        /// callback is not used. The collector order matters: nets must come first, because the
        /// differential-pair and xNet collectors resolve net names through netScopesMap, which only
        /// net collection fills.
        /// </summary>
        public IScopeHierarchyInfo ImportScopesHierarchy(object sourceData, Action<IScopeData, object>? importCallback = null) {
            if (!(sourceData is ISchConstraintsManager schConstraintManager)) {
                return new ScopeHierarchyInfo();
            }
            ScopeHierarchyInfo scopeHierarchyInfo = new ScopeHierarchyInfo();

            CollectNetScopesAndNetClassScopes(scopeHierarchyInfo, schConstraintManager);
            CollectDifferentialPairScopesAndDifferentialPairClassScopes(scopeHierarchyInfo, schConstraintManager);
            CollectxNetScopesAndxNetScopeClassScopes(scopeHierarchyInfo, schConstraintManager);
            CollectPinPairScopesAndXSignalClassScopes(scopeHierarchyInfo, schConstraintManager);

            return scopeHierarchyInfo;
        }

        /// <summary>
        /// The hierarchy dictionary is stored under XSignalClass first and then filled in place.
        /// The default class's pinPairs list collects every pin pair, whichever user classes they
        /// also belong to.
        /// </summary>
        private void CollectPinPairScopesAndXSignalClassScopes(ScopeHierarchyInfo hierarchyInfo, ISchConstraintsManager schConstraintManager) {
            var defaultXSignalClassScope = Repository.Scopes.GetDefaultScope(ScopeType.XSignalClass);
            xSignalClassScopesMap.Add(defaultXSignalClassScope.Name, defaultXSignalClassScope);

            var pinPairs = new List<IScopeData>();
            var xSignalClassScopes = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>() {
                { defaultXSignalClassScope, pinPairs }
            };
            hierarchyInfo.Scopes.Add(ScopeType.XSignalClass, xSignalClassScopes);

            var pinPairCount = schConstraintManager.GetConstraintPinPairCount();
            for (var index = 0; index < pinPairCount; index++) {
                ISchConstraintPinPair schConstraintPinPair = schConstraintManager.GetConstraintPinPair(index);
                // Pin-pair scopes use the pair name as both ID and display name. A repeated
                // pin-pair name makes the Add below throw, because Dictionary.Add rejects
                // duplicate keys.
                var pinPairScope = new ScopeData(ScopeType.XSignalClass, schConstraintPinPair.GetName(), schConstraintPinPair.GetName(), false);
                pinPairScopesMap.Add(schConstraintPinPair.GetName(), pinPairScope);

                var primitiveUniqueIds = new List<IScopeData>();

                // A source pin pair gets a marker net scope at the head of its member list, ahead
                // of the primitive unique IDs.
                if (schConstraintPinPair.IsSource()) {
                    primitiveUniqueIds.Add(new ScopeData(ScopeType.Net, "SOURCE_PIN_PAIR", "SOURCE_PIN_PAIR", false));
                }

                var primitiveUniqueIdCount = schConstraintPinPair.GetPrimitiveUniqueIdCount();
                for (var primitiveUniqueIdIndex = 0; primitiveUniqueIdIndex < primitiveUniqueIdCount; primitiveUniqueIdIndex++) {
                    var primitiveUniqueId = schConstraintPinPair.GetPrimitiveUniqueId(primitiveUniqueIdIndex);
                    primitiveUniqueIds.Add(new ScopeData(ScopeType.Net, primitiveUniqueId, primitiveUniqueId, false));
                }
                hierarchyInfo.PinPairToScopes.Add(pinPairScope, primitiveUniqueIds);
                pinPairs.Add(pinPairScope);
            }

            var xSignalClassCount = schConstraintManager.GetConstraintxSignalClassCount();
            for (var index = 0; index < xSignalClassCount; index++) {
                ISchConstraintxSignalClass schConstraintXSignalClass = schConstraintManager.GetConstraintxSignalClass(index);
                // Predefined classes and classes with a null or empty name are skipped. Each kept
                // class gets a fresh GUID as its ID, so its Name here is a new key on every
                // import.
                if (schConstraintXSignalClass.IsPredefined() || string.IsNullOrEmpty(schConstraintXSignalClass.GetName())) {
                    continue;
                }
                var xSignalClassScope = new ScopeData(ScopeType.XSignalClass, Guid.NewGuid().ToString(), schConstraintXSignalClass.GetName(), true);
                var xSignalPinPairs = new List<IScopeData>();
                var constraintObjectCount = schConstraintXSignalClass.GetConstraintObjectCount();
                for (var pinPairIndex = 0; pinPairIndex < constraintObjectCount; pinPairIndex++) {
                    // Only class members that are pin pairs count. Each one is resolved by name
                    // through pinPairScopesMap, which the loop above filled, so a member whose
                    // name was never seen there would throw KeyNotFoundException.
                    if (!(schConstraintXSignalClass.GetConstraintObject(pinPairIndex) is ISchConstraintPinPair schConstraintObject)) {
                        continue;
                    }
                    var scopeData = pinPairScopesMap[schConstraintObject.GetName()];
                    xSignalPinPairs.Add(scopeData);
                }
                xSignalClassScopes.Add(xSignalClassScope, xSignalPinPairs);
                xSignalClassScopesMap.Add(xSignalClassScope.Name, xSignalClassScope);
            }
        }

        /// <summary>
        /// User net classes are processed before the default class. Through AddNetToClassHierarchy,
        /// this lets each net's scope and its class membership be recorded from the user classes,
        /// while the default class later reuses the same scope instances.
        /// </summary>
        private void CollectNetScopesAndNetClassScopes(IScopeHierarchyInfo hierarchyInfo, ISchConstraintsManager schConstraintManager) {
            var netClassToNetMap = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>();
            hierarchyInfo.Scopes.Add(ScopeType.NetClass, netClassToNetMap);

            var netClassCount = schConstraintManager.GetConstraintNetClassCount();
            for (var index = 0; index < netClassCount; index++) {
                ISchConstraintNetClass schConstraintNetClass = schConstraintManager.GetConstraintNetClass(index);
                // Predefined classes and classes whose name is blank or whitespace are dropped
                // along with their members.
                if (schConstraintNetClass.IsPredefined() || string.IsNullOrWhiteSpace(schConstraintNetClass.GetName())) {
                    continue;
                }
                var netClassScope = new ScopeData(ScopeType.NetClass, Guid.NewGuid().ToString(), schConstraintNetClass.GetName(), true);
                var netClassNetScopes = AddNetClass(netClassScope, netClassToNetMap);

                var constraintObjectCount = schConstraintNetClass.GetConstraintObjectCount();
                for (var netIndex = 0; netIndex < constraintObjectCount; netIndex++) {
                    if (!(schConstraintNetClass.GetConstraintObject(netIndex) is ISchConstraintNet schConstraintNet)) {
                        continue;
                    }
                    AddNetToClassHierarchy(schConstraintNet, netClassNetScopes, netClassScope);
                }
                // Directive parameter IDs are claimed here first, before differential pairs and
                // pair classes. Because AddScopeByParameterUniqueId keeps the first scope per ID,
                // net classes win any shared ID.
                if (schConstraintNetClass is ISchConstraintDirectiveObserver directiveObserver) {
                    AddScopeByParameterUniqueId(directiveObserver, netClassScope);
                }
            }

            // Every net the manager reports goes into the default class list, including nets
            // already placed in a user class.
            var defaultNetClassScope = (ScopeData)Repository.Scopes.GetDefaultScope(ScopeType.NetClass);
            var netScopes = AddNetClass(defaultNetClassScope, netClassToNetMap);
            var netCount = schConstraintManager.GetConstraintNetCount();
            for (var index = 0; index < netCount; index++) {
                ISchConstraintNet schConstraintNet = schConstraintManager.GetConstraintNet(index);
                AddNetToClassHierarchy(schConstraintNet, netScopes, defaultNetClassScope);
            }
        }

        /// <summary>
        /// Registers the class in both the hierarchy map and the service-wide netClassScopesMap. It
        /// returns the empty member list that the caller fills, and the hierarchy sees those
        /// additions because it holds the same list.
        /// </summary>
        private List<IScopeData> AddNetClass(ScopeData netClassScope, Dictionary<IScopeData, IReadOnlyList<IScopeData>> netClassToNetMap) {
            var netScopes = new List<IScopeData>();
            netClassToNetMap.Add(netClassScope, netScopes);
            netClassScopesMap.Add(netClassScope.Name, netClassScope);
            return netScopes;
        }

        /// <summary>
        /// The first time a net name is seen, this creates its scope (flagged with the net's
        /// IsMissing state) and caches it. Later calls reuse that cached scope, so all classes
        /// share one instance per net. Class membership is tracked only for non-predefined classes:
        /// one class lives in the single-class map, and a second class moves the net to the
        /// multi-class map. Example: CLK in class A then B gives single[CLK]=A, then
        /// multi[CLK]=[A,B]; a third class C appends, giving [A,B,C].
        /// </summary>
        private void AddNetToClassHierarchy(ISchConstraintNet net, List<IScopeData> netClassNetScopes, IScopeData netClassScope) {
            var netName = net.GetName();
            if (!netScopesMap.TryGetValue(netName, out IScopeData? netScope)) {
                // The net scope is typed NetClass, not Net.
                netScopesMap.Add(netName, netScope = new ScopeData(ScopeType.NetClass, netName, netName, false, false, net.IsMissing()));
                if (!netClassScope.IsPredefined) {
                    NetNameToNetClassScope.Add(netName, netClassScope);
                }
            }
            else if (!netClassScope.IsPredefined) {
                // The lowercase fields are null-checked before reading, but additions go through
                // the capitalised NetNameToNetClassScope and NetNameToNetClassScopes members.
                if (netNameToNetClassScopes != null && netNameToNetClassScopes.TryGetValue(netName, out var netScopeToNetClasses)) {
                    netScopeToNetClasses.Add(netClassScope);
                }
                else if (netNameToNetClassScope != null && netNameToNetClassScope.TryGetValue(netName, out IScopeData currentNetClassScope)) {
                    // Promotion keeps the earlier class first in the list and removes the
                    // single-class entry, so a net never appears in both maps.
                    netScopeToNetClasses = new List<IScopeData>() { currentNetClassScope, netClassScope };
                    _ = netNameToNetClassScope.Remove(netName);
                    NetNameToNetClassScopes.Add(netName, netScopeToNetClasses);
                }
                else {
                    NetNameToNetClassScope.Add(netName, netClassScope);
                }
            }
            netClassNetScopes.Add(netScope);
        }

        /// <summary>
        /// Pairs are collected first, then their nets are attached, then pair classes group pairs.
        /// The hierarchy dictionary is added under Differential only at the end.
        /// </summary>
        private void CollectDifferentialPairScopesAndDifferentialPairClassScopes(IScopeHierarchyInfo hierarchyInfo, ISchConstraintsManager schConstraintManager) {
            var defaultDifferentialPairClassScope = Repository.Scopes.GetDefaultScope(ScopeType.Differential);
            differentialPairClassScopesMap.Add(defaultDifferentialPairClassScope.Name, defaultDifferentialPairClassScope);

            var differentialPairs = new List<IScopeData>();
            var differentialPairClasses = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>() {
                { defaultDifferentialPairClassScope, differentialPairs }
            };

            // Net names are compared case-insensitively here, so nets differing only in case share
            // one list of pairs.
            var netNameToDifferentialPairScopes = new Dictionary<string, List<IScopeData>>(StringComparer.OrdinalIgnoreCase);
            var differentialPairToScope = new Dictionary<IScopeData, Dictionary<DiffPairNetType, IScopeData>>();
            var constraintObjectToScopeMap = new Dictionary<ISchConstraintObject, IScopeData>();

            // Resolves the net's scope by name, falling back to an undefined Net scope when net
            // collection did not record it. It then records the pair against the net name and
            // stores the net as the pair's Positive or Negative endpoint. An endpoint already set
            // to the same scope object is left alone, and a different one is overwritten.
            void ProcessDifferentialPairNetChange(ISchConstraintNet net, DiffPairNetType diffPairNetType, ref ChangeScopeNetData scopeNetData) {
                if (!netScopesMap.TryGetValue(net.GetName(), out IScopeData? netScope)) {
                    netScope = ScopeData.CreateUndefinedScope(ScopeType.Net);
                }
                var changeScopeNetData = scopeNetData;
                ConstraintsManager.UI.Helpers.CollectionHelper.DictionaryGetOrCreateValue(netNameToDifferentialPairScopes, net.GetName(), (key) => new List<IScopeData>()).Add(changeScopeNetData.differentialPairScope);
                if (!(differentialPairToScope.TryGetValue(changeScopeNetData.differentialPairScope, out var netAttachmentToScopeMap))) {
                    differentialPairToScope.Add(changeScopeNetData.differentialPairScope, netAttachmentToScopeMap = new Dictionary<DiffPairNetType, IScopeData>());
                }

                if (netAttachmentToScopeMap.TryGetValue(diffPairNetType, out var existingDifferentialPair) && existingDifferentialPair == netScope) {
                    return;
                }
                netAttachmentToScopeMap[diffPairNetType] = netScope;
            }

            // A pair's two endpoints, as resolved above, become its entry in the pair-to-net map
            // of the hierarchy.
            void ConstructDifferentialPairScopeFromEndpoints(KeyValuePair<IScopeData, Dictionary<DiffPairNetType, IScopeData>> pairEndpoints) {
                hierarchyInfo.DiffPairToScopes[pairEndpoints.Key] = pairEndpoints.Value;
            }

            var differentialPairsCount = schConstraintManager.GetConstraintDifferentialPairCount();
            for (var index = 0; index < differentialPairsCount; index++) {
                ISchConstraintDifferentialPair schDifferentialPair = schConstraintManager.GetConstraintDifferentialPair(index);
                // Pair scopes use the pair name as ID and display name, so duplicate pair names
                // make differentialPairScopesMap.Add throw.
                var differentialPairScope = new ScopeData(ScopeType.Differential, schDifferentialPair.GetName(), schDifferentialPair.GetName(), false);
                differentialPairScopesMap.Add(differentialPairScope.Name, differentialPairScope);

                // Maps the manager's pair object to its scope, so that class membership further
                // down can be resolved by object rather than by name.
                constraintObjectToScopeMap[schDifferentialPair] = differentialPairScope;

                differentialPairs.Add(differentialPairScope);

                ChangeScopeNetData scopeNetData = new ChangeScopeNetData() { differentialPairScope = differentialPairScope };
                // Positive is processed before Negative. If one net sits on both sides, the net is
                // listed twice for the pair, once per side.
                ProcessDifferentialPairNetChange(schDifferentialPair.GetPositiveConstraintNet(), DiffPairNetType.Positive, ref scopeNetData);
                ProcessDifferentialPairNetChange(schDifferentialPair.GetNegativeConstraintNet(), DiffPairNetType.Negative, ref scopeNetData);

                if (schDifferentialPair is ISchConstraintDirectiveObserver pairDirectiveObserver) {
                    AddScopeByParameterUniqueId(pairDirectiveObserver, differentialPairScope);
                }
            }

            // Runs only after every pair is read, so each net's list holds all the pairs that
            // reference it.
            AssignScopesToNets(hierarchyInfo, netNameToDifferentialPairScopes, ScopeType.Differential);
            CollectionHelper.ForEach(differentialPairToScope, ConstructDifferentialPairScopeFromEndpoints);

            var differentialPairClassesCount = schConstraintManager.GetConstraintDifferentialPairClassCount();
            for (var index = 0; index < differentialPairClassesCount; index++) {
                ISchConstraintDifferentialPairClass schDifferentialPair = schConstraintManager.GetConstraintDifferentialPairClass(index);
                if (schDifferentialPair.IsPredefined()) {
                    continue;
                }
                // Predefined pair classes are skipped, but an empty name is not checked here,
                // unlike the net and xSignal classes.
                var differentialPairClassScope = new ScopeData(ScopeType.Differential, Guid.NewGuid().ToString(), schDifferentialPair.GetName(), true);
                differentialPairClassScopesMap.Add(differentialPairClassScope.Name, differentialPairClassScope);

                var differentialPairsInClass = new List<IScopeData>();
                var constraintObjectCount = schDifferentialPair.GetConstraintObjectCount();
                for (var differentialIndex = 0; differentialIndex < constraintObjectCount; differentialIndex++) {
                    // Members that are not pairs collected above are silently left out of the
                    // class.
                    if (constraintObjectToScopeMap.TryGetValue(schDifferentialPair.GetConstraintObject(differentialIndex), out var pair)) {
                        differentialPairsInClass.Add(pair);
                    }
                }
                differentialPairClasses.Add(differentialPairClassScope, differentialPairsInClass);

                if (schDifferentialPair is ISchConstraintDirectiveObserver directiveObserver) {
                    AddScopeByParameterUniqueId(directiveObserver, differentialPairClassScope);
                }
            }

            hierarchyInfo.Scopes.Add(ScopeType.Differential, differentialPairClasses);
        }

        /// <summary>
        /// The count is read again on each iteration. For each unique ID, the first scope offered
        /// is kept and later ones are ignored.
        /// </summary>
        private void AddScopeByParameterUniqueId(ISchConstraintDirectiveObserver directiveObserver, IScopeData scope) {
            for (var index = 0; index < directiveObserver.GetDirectiveParamsUniqueIdsCount(); index++) {
                var uniqueId = directiveObserver.GetDirectiveParamUniqueId(index);
                if (!paramUniqueIdToScope.ContainsKey(uniqueId)) {
                    paramUniqueIdToScope.Add(uniqueId, scope);
                }
            }
        }

        /// <summary>
        /// Mirrors the differential-pair collector: xNets get scopes named after themselves, their
        /// nets are gathered, and user xNet classes group them by object identity. The default xNet
        /// class lists every xNet.
        /// </summary>
        private void CollectxNetScopesAndxNetScopeClassScopes(IScopeHierarchyInfo hierarchyInfo, ISchConstraintsManager schConstraintManager) {
            var xNetScopes = new List<IScopeData>();
            var xNetClassScope = Repository.Scopes.GetDefaultScope(ScopeType.XNetClass);
            var xNetClasses = new Dictionary<IScopeData, IReadOnlyList<IScopeData>> {
                { xNetClassScope, xNetScopes }
            };
            xNetClassScopeMap.Add(xNetClassScope.Name, xNetClassScope);

            // This map is keyed case-insensitively on net name, whereas the xNet-to-nets list
            // below resolves through netScopesMap.
            var netNameToXNetScopes = new Dictionary<string, List<IScopeData>>(StringComparer.OrdinalIgnoreCase);
            var xNetToNetScopes = new Dictionary<IScopeData, List<IScopeData>>();
            var constraintObjectToScopeMap = new Dictionary<ISchConstraintObject, IScopeData>();

            var xNetsCount = schConstraintManager.GetConstraintxNetCount();
            for (var xNetIndex = 0; xNetIndex < xNetsCount; xNetIndex++) {
                ISchConstraintxNet schXNet = schConstraintManager.GetConstraintxNet(xNetIndex);
                // xNet scopes are typed XNetClass and use the xNet name as ID, so a duplicate xNet
                // name makes xNetScopesMap.Add throw.
                var xNet = new ScopeData(ScopeType.XNetClass, schXNet.GetName(), schXNet.GetName(), false);
                xNetScopesMap.Add(xNet.Name, xNet);

                constraintObjectToScopeMap[schXNet] = xNet;

                xNetScopes.Add(xNet);

                var xNetConstraintCount = schXNet.GetConstraintNetCount();
                for (var netIndex = 0; netIndex < xNetConstraintCount; netIndex++) {
                    var netName = schXNet.GetConstraintNet(netIndex).GetName();
                    if (!netNameToXNetScopes.TryGetValue(netName, out List<IScopeData>? value)) {
                        netNameToXNetScopes.Add(netName, value = new List<IScopeData>());
                    }
                    value.Add(xNet);

                    if (!xNetToNetScopes.TryGetValue(xNet, out var netScopes)) {
                        xNetToNetScopes.Add(xNet, netScopes = new List<IScopeData>());
                    }
                    // Needs the net to be in netScopesMap already. Net collection must have run,
                    // and a net it did not record would throw KeyNotFoundException here, unlike
                    // the differential-pair path, which falls back to an undefined scope.
                    netScopes.Add(netScopesMap[netName]);
                }
            }

            AssignScopesToNets(hierarchyInfo, netNameToXNetScopes, ScopeType.XNetClass);

            // Uses Add, so each xNet can appear only once in XNetToScopes; xNetToNetScopes is
            // keyed by scope, so that holds within one import.
            CollectionHelper.ForEach(xNetToNetScopes, entry => {
                hierarchyInfo.XNetToScopes.Add(entry.Key, entry.Value);
            });

            var xNetClassesCount = schConstraintManager.GetConstraintxNetClassCount();
            for (var index = 0; index < xNetClassesCount; index++) {
                ISchConstraintxNetClass schXNetClass = schConstraintManager.GetConstraintxNetClass(index);
                if (schXNetClass.IsPredefined()) {
                    continue;
                }
                // As with other user classes, the ID is a new GUID while the manager's name is
                // kept for display.
                var classScope = new ScopeData(ScopeType.XNetClass, Guid.NewGuid().ToString(), schXNetClass.GetName(), true);

                xNetClassScopeMap.Add(classScope.Name, classScope);

                var xNetsInClass = new List<IScopeData>();
                var constraintObjectCount = schXNetClass.GetConstraintObjectCount();
                for (var xNetIndex = 0; xNetIndex < constraintObjectCount; xNetIndex++) {
                    // Members are matched by the manager's xNet object, and anything that is not
                    // an xNet collected above is skipped.
                    if (constraintObjectToScopeMap.TryGetValue(schXNetClass.GetConstraintObject(xNetIndex), out var xNet)) {
                        xNetsInClass.Add(xNet);
                    }
                }
                xNetClasses.Add(classScope, xNetsInClass);
            }

            hierarchyInfo.Scopes.Add(ScopeType.XNetClass, xNetClasses);
        }
    }
}
