/*
 * Applies engineering change order commands to the schematic constraint data reached through a
 * ConstraintsManagerAdapter, covering pin pairs, clearance matrices, object classes and their
 * members, differential pairs, rules and xNet differential pair data. Every public Handle method
 * receives a TECO_Mode and dispatches it the same way: Preswap either accepts outright or checks
 * that the object type is supported, Validate checks the current constraint data and may set
 * cmdResponseMsg, and Perform changes the data. An unrecognised mode throws
 * ArgumentOutOfRangeException. Rule commands are further routed by rule kind to separate stores.
 * The adapter given to the constructor is the only state held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.ConstraintManagerClasses;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Interfaces;
using Workspace = RT_Workspace;
using ConstraintsManager = RT_SchConstraintsManager;
using SchConstraintsECOHandler = RT_SchConstraintsECOHandler;


namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    /// <summary>
    /// The public Handle methods implement the ECO handler interface; each has private Validate and
    /// Perform counterparts, and the rule and clearance matrix commands add a routing step before
    /// the mode switch. Helper methods at the end take delegates, so the five supported object
    /// class kinds share one checking path instead of five copies.
    /// </summary>
    public class ConstraintsEcoHandlerAdapter : SchConstraintsECOHandler.ISchConstraintsECOHandler
    {
        /// <summary>
        /// Layer id compared against DM_LayerId in the same-net matrix rebuild: a rule carrying
        /// exactly this value is written through AddOrUpdateDefaultConstraint with an empty-guid
        /// id, while any other layer id goes through AddOrUpdateConstraint with the rule's own
        /// unique id.
        /// </summary>
        private const uint AllLayersId = 0xFFFF0000;

        /// <summary>
        /// Item type given to a same-net matrix scope named "All" with item type 0, so that it is
        /// looked up, and cached, as the "All Nets" scope instead.
        /// </summary>
        private const uint NetItemType = 2;

        /// <summary>
        /// Every existence query and every mutation goes through this adapter; the handler keeps no
        /// copy of constraint data, so what Validate reports depends on the adapter's state at the
        /// moment it is called.
        /// </summary>
        private readonly ConstraintsManagerAdapter constraintsManagerAdapter;

        #region Constructors
        /// <summary>
        /// The adapter is stored as given, with no null check, and is used by every handler
        /// afterwards.
        /// </summary>
        public ConstraintsEcoHandlerAdapter(ConstraintsManagerAdapter constraintsManagerAdapter)
        {
            this.constraintsManagerAdapter = constraintsManagerAdapter;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Tags rule attributes with the owning document: attributes "A=1" and document "Sheet1"
        /// give "A=1|DOC=Sheet1". A null or empty document name returns the attributes unchanged,
        /// and null attributes with a document name give "|DOC=Sheet1" because interpolation turns
        /// null into an empty string. Every rule and matrix write below passes its attributes
        /// through here.
        /// </summary>
        string AppendWithSourceBoard(string attributes, string documentName)
        {
            if (string.IsNullOrEmpty(documentName!))
                return attributes;
            return $"{attributes}|DOC={documentName}";
        }

        #region Pin Pair


        /// <summary>
        /// Pin pair add entry point: Preswap accepts without checks, Validate rejects a name that
        /// already exists, and Perform creates the pin pair from its primitives. The ref message is
        /// written only on a duplicate name or on success.
        /// </summary>
        public bool HandleAddPinPairCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IPinPair pinPair, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddPinPairCommand_Validate(pinPair, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddPinPairCommand_Perform(pinPair, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleAddPinPairCommand_Validate(RT_Workspace.IPinPair pinPair, ref string cmdResponseMsg)
        {
            // A null pin pair name becomes the empty string, the same fallback used in Perform, so
            // both phases query the adapter with the same key.
            var pinPairName = pinPair.DM_Name() ?? string.Empty;
            if (constraintsManagerAdapter.DoesConstraintsDataContainPinPairNamed(pinPairName))
            {
                cmdResponseMsg = Resources.xSignalWithNameMsgPrefix + pinPairName + Resources.AlreadyExistsMsgSuffix;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Builds the list of identifiers for the pin pair's primitives and passes it, with the
        /// name and the DM_IsSource flag, to AddConstraintPinPair. No adapter call is made unless
        /// every primitive yields an identifier.
        /// </summary>
        private bool HandleAddPinPairCommand_Perform(RT_Workspace.IPinPair pinPair, ref string cmdResponseMsg)
        {
            var netsNames = new List<string>();
            var primitivesCount = pinPair.DM_PrimitivesCount();
            // A pin pair with zero or one primitive is rejected with no message; at least two
            // endpoints are required before anything else happens.
            if (primitivesCount < 2)
            {
                return false;
            }
            for (var i = 0; i < primitivesCount; i++)
            {
                // Nets are identified by DM_FullUniqueId and components by DM_UniqueId; any other
                // primitive type gives null through the as-cast. For a pin pair made of one net
                // and one component, the list holds the net's full unique id followed by the
                // component's unique id, in primitive order.
                var netOrComponentIdentifyingId = pinPair.DM_Primitive(i) is RT_Workspace.INetItem net
                    ? net.DM_FullUniqueId()
                    : (pinPair.DM_Primitive(i) as RT_Workspace.IComponent)?.DM_UniqueId();
                // A null or empty identifier aborts the whole command before AddConstraintPinPair
                // runs, so a partly resolved pin pair is not passed on.
                if (string.IsNullOrEmpty(netOrComponentIdentifyingId))
                {
                    return false;
                }
                netsNames.Add(netOrComponentIdentifyingId);
            }

            var pinPairName = pinPair.DM_Name() ?? string.Empty;
            // A null return from AddConstraintPinPair counts as failure and leaves cmdResponseMsg
            // untouched.
            if (constraintsManagerAdapter.AddConstraintPinPair(pinPairName, pinPair.DM_IsSource(), netsNames) == null)
            {
                return false;
            }
            cmdResponseMsg = Resources.xSignalAddedMsg + pinPairName;
            return true;
        }

        /// <summary>
        /// Pin pair removal: Validate succeeds only when a pin pair with the name exists, and
        /// Perform returns whatever RemoveConstraintPinPair reports. Neither phase writes a
        /// response message.
        /// </summary>
        public bool HandleRemovePinPairCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IPinPair pinPair)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemovePinPairCommand_Validate(pinPair);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemovePinPairCommand_Perform(pinPair);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleRemovePinPairCommand_Validate(RT_Workspace.IPinPair pinPair)
        {
            var pinPairName = pinPair.DM_Name() ?? string.Empty;
            return constraintsManagerAdapter.DoesConstraintsDataContainPinPairNamed(pinPairName);
        }

        private bool HandleRemovePinPairCommand_Perform(RT_Workspace.IPinPair pinPair)
        {
            var pinPairName = pinPair.DM_Name() ?? string.Empty;
            return constraintsManagerAdapter.RemoveConstraintPinPair(pinPairName);
        }

        /// <summary>
        /// Pin pair rename: Preswap accepts unconditionally, Validate checks that a pin pair named
        /// like targetPinPair exists, and Perform passes the reference name first and the target
        /// name second to RenameConstraintPinPair.
        /// </summary>
        public bool HandleModifyPinPairNameCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IPinPair referencePinPair, RT_Workspace.IPinPair targetPinPair)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyPinPairNameCommand_Validate(targetPinPair);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyPinPairNameCommand_Perform(referencePinPair, targetPinPair);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleModifyPinPairNameCommand_Validate(RT_Workspace.IPinPair targetPinPair)
        {
            var targetPinPairName = targetPinPair.DM_Name() ?? string.Empty;
            return constraintsManagerAdapter.DoesConstraintsDataContainPinPairNamed(targetPinPairName);
        }

        private bool HandleModifyPinPairNameCommand_Perform(RT_Workspace.IPinPair referencePinPair, RT_Workspace.IPinPair targetPinPair)
        {
            var referencePinPairName = referencePinPair.DM_Name() ?? string.Empty;
            // Both names fall back to the empty string when null, matching the key used by the
            // validation step.
            var targetPinPairName = targetPinPair.DM_Name() ?? string.Empty;

            return constraintsManagerAdapter.RenameConstraintPinPair(referencePinPairName, targetPinPairName);
        }

        #endregion
        
        #region Single clearances Matrix
        /// <summary>
        /// The reference matrix's DM_SameNetClearances flag picks between the same-net path, which
        /// rebuilds only scope-to-itself cells, and the general path, which rebuilds the full
        /// from-scope by to-scope matrix. The flag is read before the mode is examined, so the
        /// three phases of one command take the same path as long as the flag stays the same
        /// between calls.
        /// </summary>
        public bool HandleModifyClearancesMatrixCommand(
            RT_Workspace.TECO_Mode mode,
            RT_Workspace.IClearancesMatrix referenceClearancesMatrix,
            RT_Workspace.IClearancesMatrix targetClearancesMatrix, ref string cmdResponseMsg)
        {
            if (referenceClearancesMatrix.DM_SameNetClearances())
            {
                return HandleModifySameClearancesMatrixCommandImpl(mode, referenceClearancesMatrix, targetClearancesMatrix,
                    ref cmdResponseMsg);
            }
            return HandleModifyClearancesMatrixCommandImpl(mode, referenceClearancesMatrix, targetClearancesMatrix,
                ref cmdResponseMsg); 
        }
        
        /// <summary>
        /// Three-phase switch for the same-net matrix; Validate and Perform read only the reference
        /// matrix.
        /// </summary>
        private bool HandleModifySameClearancesMatrixCommandImpl(RT_Workspace.TECO_Mode mode, RT_Workspace.IClearancesMatrix referenceClearancesMatrix, RT_Workspace.IClearancesMatrix targetClearancesMatrix, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifySameClearancesMatrixCommand_Validate(referenceClearancesMatrix, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifySameClearancesMatrixCommand_Perform(referenceClearancesMatrix, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
        
        /// <summary>
        /// Checks that every scope of the reference matrix not named "All" exists in the constraint
        /// data as a (name, item type) key. Scopes named "All", compared case-insensitively, are
        /// skipped whatever their item type; the rebuild handles that name separately.
        /// </summary>
        private bool HandleModifySameClearancesMatrixCommand_Validate(RT_Workspace.IClearancesMatrix referenceClearancesMatrix, ref string cmdResponseMsg)
        {
            var constraintObjectsDictionary = constraintsManagerAdapter.CreateConstraintObjectsDictionary();
            var scopesCount = referenceClearancesMatrix.DM_ScopesCount();

            for (var scopeIndex = 0; scopeIndex < scopesCount; scopeIndex++)
            {
                var scopeName = referenceClearancesMatrix.DM_Scope(scopeIndex).DM_Name();
                var objKind = referenceClearancesMatrix.DM_Scope(scopeIndex).DM_ItemType();
                if (string.Equals(scopeName, @"All", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // The key is a tuple of scope name and item type, taken from the same scope
                // object.
                if (!constraintObjectsDictionary.ContainsKey((scopeName, objKind)))
                {
                    // Validation stops at the first missing scope; the message is the resource
                    // prefix, a hyphen and the scope name, so a missing scope named Power gives
                    // the prefix followed by "-Power".
                    cmdResponseMsg = Resources.ModifySameClearancesMatrixMissingScope + @"-" + scopeName;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the same-net clearance matrix: the existing content is cleared, then for every
        /// scope of the reference matrix a scope-to-itself entry is created and filled with the
        /// rules whose from-scope and to-scope are both that scope. Rules joining two different
        /// scopes are not copied on this path. The method returns true whenever the loops complete.
        /// </summary>
        private bool HandleModifySameClearancesMatrixCommand_Perform(RT_Workspace.IClearancesMatrix referenceClearancesMatrix, ref string cmdResponseMsg)
        {
            // The clear call comes before the matrix is fetched and filled, so the additions below
            // are made on top of the cleared state rather than the previous content.
            constraintsManagerAdapter.ClearSameConstraintClearancesMatrix();
            var constraintClearancesMatrix = constraintsManagerAdapter.GetConstraintSameNetClearancesMatrix();

            var scopesCount = referenceClearancesMatrix.DM_ScopesCount();
            var rulesCount = referenceClearancesMatrix.DM_RulesCount();

            var constraintObjectsDictionary = constraintsManagerAdapter.CreateConstraintObjectsDictionary();

            // Holds the entry created for the "All Nets" net scope so that a later scope resolving
            // to "All Nets" reuses it instead of adding another from/to pair.
            ConstraintsManager.ISchConstraintClearancesMatrixToScope defaultReferenceObjectToScopeMatrix = null;

            for (var scopeIndex = 0; scopeIndex < scopesCount; scopeIndex++)
            {
                var referenceClearancesMatrixScope = referenceClearancesMatrix.DM_Scope(scopeIndex);
                var scopeName = referenceClearancesMatrixScope.DM_Name();
                var itemType = referenceClearancesMatrixScope.DM_ItemType();

                // A scope named "All" with item type 0 is renamed to "All Nets" with NetItemType
                // before lookup; an "All" scope with any other item type keeps its name and item
                // type.
                if (string.Equals(scopeName, "All", StringComparison.OrdinalIgnoreCase) && (itemType == (uint)(0)))
                {
                    scopeName = "All Nets";
                    itemType = NetItemType;
                }
                
                ConstraintsManager.ISchConstraintClearancesMatrixToScope constraintScopeToScopeMatrix = null;
                // The default test runs after the remapping, so it holds both for a literal "All
                // Nets" scope with NetItemType and for an "All" scope with item type 0.
                var isDefaultScope = (string.Equals(scopeName, "All Nets", StringComparison.OrdinalIgnoreCase) && (itemType == NetItemType));
                if (isDefaultScope)
                {
                    constraintScopeToScopeMatrix = defaultReferenceObjectToScopeMatrix;
                }
                // Reached for every non-default scope and for the first default scope. The
                // TryGetValue result is ignored, so a scope missing from the dictionary passes its
                // out variable's default value to AddClearancesMatrixFromScope and
                // AddClearancesMatrixToScope. Using the same scope for both calls produces the
                // diagonal cell.
                if (constraintScopeToScopeMatrix == null)
                {
                    constraintObjectsDictionary.TryGetValue((scopeName, itemType), out var referenceScope);
                    constraintScopeToScopeMatrix = constraintClearancesMatrix
                        .AddClearancesMatrixFromScope(referenceScope)
                        .AddClearancesMatrixToScope(referenceScope);
                    if (isDefaultScope)
                    {
                        defaultReferenceObjectToScopeMatrix = constraintScopeToScopeMatrix;
                    }
                }

                // Every rule is tested against every scope, so the copy costs scopes × rules
                // DM_Rule calls: 4 scopes and 10 rules give 40 checks.
                for (var ruleIndex = 0; ruleIndex < rulesCount; ruleIndex++)
                {
                    var rule = referenceClearancesMatrix.DM_Rule(ruleIndex);
                    // DM_SameAs compares the rule's scopes with the reference scope object, not
                    // with the renamed scopeName, so the "All" remapping does not change which
                    // rules match.
                    if (rule.DM_FromScope().DM_SameAs(referenceClearancesMatrixScope) && rule.DM_ToScope().DM_SameAs(referenceClearancesMatrixScope))
                    {
                        // All-layer rules become default constraints with the Guid.Empty string as
                        // id, null scope expressions turned into empty strings, and no override
                        // clearance pairs. Layer-specific rules keep their own unique id, pass
                        // scope expressions as they are, and carry DM_OverrideClearancePairs.
                        if (rule.DM_LayerId() == AllLayersId)
                            constraintScopeToScopeMatrix.AddOrUpdateDefaultConstraint(
                                Guid.Empty.ToString(),
                                rule.DM_RuleKind(),
                                rule.DM_RuleName(),
                                rule.DM_Description(),
                                rule.DM_Scope1Expression() ?? string.Empty,
                                rule.DM_Scope2Expression() ?? string.Empty,
                                rule.DM_Comment() ?? string.Empty,
                                AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()),
                                rule.DM_LayerType(),
                                rule.DM_LayerId());
                        else
                            constraintScopeToScopeMatrix.AddOrUpdateConstraint(
                                rule.DM_UniqueId(),
                                rule.DM_RuleKind(),
                                rule.DM_RuleName(),
                                rule.DM_Description(),
                                rule.DM_Scope1Expression(),
                                rule.DM_Scope2Expression(),
                                rule.DM_Comment() ?? string.Empty,
                                AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()),
                                rule.DM_OverrideClearancePairs(),
                                rule.DM_LayerType(),
                                rule.DM_LayerId());
                    }
                }
            }
            return true;
        }
        #endregion

        #region Clearances Matrix
        
        /// <summary>
        /// Three-phase switch for the general matrix, selected when the reference matrix is not a
        /// same-net matrix.
        /// </summary>
        private bool HandleModifyClearancesMatrixCommandImpl(RT_Workspace.TECO_Mode mode, RT_Workspace.IClearancesMatrix referenceClearancesMatrix, RT_Workspace.IClearancesMatrix targetClearancesMatrix, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyClearancesMatrixCommand_Validate(referenceClearancesMatrix, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyClearancesMatrixCommand_Perform(referenceClearancesMatrix, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Same scope check as the same-net validation, differing only in the error resource:
        /// scopes named "All" are skipped, and the first missing (name, item type) key stops
        /// validation with prefix, hyphen and scope name.
        /// </summary>
        private bool HandleModifyClearancesMatrixCommand_Validate(RT_Workspace.IClearancesMatrix referenceClearancesMatrix,ref string cmdResponseMsg)
        {
            var constraintObjectsDictionary = constraintsManagerAdapter.CreateConstraintObjectsDictionary();
            var scopesCount = referenceClearancesMatrix.DM_ScopesCount();

            for (var scopeIndex = 0; scopeIndex < scopesCount; scopeIndex++)
            {
                var scopeName = referenceClearancesMatrix.DM_Scope(scopeIndex).DM_Name();
                var objKind = referenceClearancesMatrix.DM_Scope(scopeIndex).DM_ItemType();
                if (string.Equals(scopeName, @"All", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!constraintObjectsDictionary.ContainsKey((scopeName, objKind)))
                {
                    cmdResponseMsg = Resources.ModifyClearancesMatrixMissingNetClassMsg + @"-" + scopeName;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the general clearance matrix: after clearing, a from-scope entry is requested
        /// for every reference scope, and for every ordered (from, to) pair the rules joining
        /// exactly that pair are copied into a to-scope entry. Scope names are not remapped here
        /// and there is no default-constraint branch, so all-layer rules also go through
        /// AddOrUpdateConstraint. The loops make scopes × scopes × rules DM_Rule calls: 3 scopes
        /// and 4 rules give 36 checks.
        /// </summary>
        private bool HandleModifyClearancesMatrixCommand_Perform(RT_Workspace.IClearancesMatrix referenceClearancesMatrix, ref string cmdResponseMsg)
        {
            constraintsManagerAdapter.ClearConstraintClearancesMatrix();
            var constraintClearancesMatrix = constraintsManagerAdapter.GetConstraintClearancesMatrix();

            var scopesCount = referenceClearancesMatrix.DM_ScopesCount();
            var rulesCount = referenceClearancesMatrix.DM_RulesCount();

            var constraintObjectsDictionary = constraintsManagerAdapter.CreateConstraintObjectsDictionary();

            for (var fromScopeIndex = 0; fromScopeIndex < scopesCount; fromScopeIndex++)
            {
                var referenceClearancesMatrixFromScope = referenceClearancesMatrix.DM_Scope(fromScopeIndex);
                // AddClearancesMatrixFromScope is called for every scope index, whether or not
                // this lookup succeeded; on a miss the out variable's default value is passed.
                constraintObjectsDictionary.TryGetValue((referenceClearancesMatrixFromScope.DM_Name(), referenceClearancesMatrixFromScope.DM_ItemType()), out var fromReferenceScope);
                var constraintFromScopeToScopeMatrix = constraintClearancesMatrix.AddClearancesMatrixFromScope(fromReferenceScope);
                
                for (var toScopeIndex = 0; toScopeIndex < scopesCount; toScopeIndex++)
                {
                    var referenceClearancesMatrixToScope = referenceClearancesMatrix.DM_Scope(toScopeIndex);
                    // Reset for each (from, to) pair so the to-scope entry is created lazily: a
                    // pair with no matching rule gets no AddClearancesMatrixToScope call, while a
                    // pair with several rules shares the one entry created on the first match.
                    ConstraintsManager.ISchConstraintClearancesMatrixToScope constraintScopeToScopeMatrix = null;

                    for (var ruleIndex = 0; ruleIndex < rulesCount; ruleIndex++)
                    {
                        var rule = referenceClearancesMatrix.DM_Rule(ruleIndex);
                        if (rule.DM_FromScope().DM_SameAs(referenceClearancesMatrixFromScope) && rule.DM_ToScope().DM_SameAs(referenceClearancesMatrixToScope))
                        {
                            if (constraintScopeToScopeMatrix == null)
                            {
                                constraintObjectsDictionary.TryGetValue((referenceClearancesMatrixToScope.DM_Name(), referenceClearancesMatrixToScope.DM_ItemType()), out var toReferenceScope);
                                constraintScopeToScopeMatrix = constraintFromScopeToScopeMatrix.AddClearancesMatrixToScope(toReferenceScope);
                            }

                            constraintScopeToScopeMatrix.AddOrUpdateConstraint(
                                rule.DM_UniqueId(),
                                rule.DM_RuleKind(),
                                rule.DM_RuleName(),
                                rule.DM_Description(),
                                rule.DM_Scope1Expression(),
                                rule.DM_Scope2Expression(),
                                rule.DM_Comment() ?? string.Empty,
                                AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()),
                                rule.DM_OverrideClearancePairs(),
                                rule.DM_LayerType(), 
                                rule.DM_LayerId()); 
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region Object Class
        /// <summary>
        /// Object class add: unlike the pin pair and differential pair commands, Preswap returns
        /// the type-support check, so an unsupported class kind is refused before validation.
        /// Validate rejects an existing name; Perform creates the class and attaches its members.
        /// </summary>
        public bool HandleAddObjectClassCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IObjectClass referenceObjectClass, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return HandleObjectClassCommand_CheckSupport(referenceObjectClass);
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddObjectClassCommand_Validate(referenceObjectClass, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddObjectClassCommand_Perform(referenceObjectClass, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// The supported kinds are net classes, differential pair classes, xSignal classes, xNets
        /// and xNet classes; any other IObjectClass gives false. Every object class switch below
        /// handles the same five types and falls back to false for others.
        /// </summary>
        private bool HandleObjectClassCommand_CheckSupport(RT_Workspace.IObjectClass referenceObjectClass)
        {
            return referenceObjectClass switch
            {
                RT_Workspace.INetClass _ => true,
                RT_Workspace.IDifferentialPairClass _ => true,
                RT_Workspace.IxSignalClass _ => true,
                RT_Workspace.IxNet _ => true,
                RT_Workspace.IxNetClass _ => true,
                _ => false,
            };
        }

        /// <summary>
        /// Picks the existence query and message prefix for the class kind and delegates to
        /// DoesObjectClassHasToBeAdded, which returns true when the name is free and otherwise
        /// writes prefix, name and the already-exists suffix. The name is checked only with the
        /// query for the matching kind.
        /// </summary>
        private bool HandleAddObjectClassCommand_Validate(RT_Workspace.IObjectClass referenceObjectClass, ref string cmdResponseMsg)
        {
            var className = referenceObjectClass.DM_Name() ?? string.Empty;
            var returnStatus = false;

            switch (referenceObjectClass)
            {
                case RT_Workspace.INetClass:
                    returnStatus = DoesObjectClassHasToBeAdded(constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed, Resources.NetClassWithNameMsgPrefix, ref cmdResponseMsg, className);
                    break;
                case RT_Workspace.IDifferentialPairClass:
                    returnStatus = DoesObjectClassHasToBeAdded(constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed, Resources.DifferentialPairClassWithNameMsgPrefix, ref cmdResponseMsg, className);
                    break;
                case RT_Workspace.IxSignalClass:
                    returnStatus = DoesObjectClassHasToBeAdded(constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed, Resources.xSignalClassWithNameMsgPrefix, ref cmdResponseMsg, className);
                    break;
                case RT_Workspace.IxNet:
                    returnStatus = DoesObjectClassHasToBeAdded(constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed, Resources.xNetWithNameMsgPrefix, ref cmdResponseMsg, className);
                    break;
                case RT_Workspace.IxNetClass:
                    returnStatus = DoesObjectClassHasToBeAdded(constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed, Resources.xNetClassWithNameMsgPrefix, ref cmdResponseMsg, className);
                    break;
            }
            return returnStatus;
        }

        /// <summary>
        /// Creates the class through the kind-specific factory, then attaches each listed member by
        /// name. Net classes are created in the schematic constraint domain; net, differential pair
        /// and xNet classes pass false as the extra argument, while xSignal classes and xNets use
        /// single-argument factories. The reported result depends on the class creation; the bool
        /// from each member addition does not affect it.
        /// </summary>
        private bool HandleAddObjectClassCommand_Perform(RT_Workspace.IObjectClass referenceObjectClass, ref string cmdResponseMsg)
        {
            var className = referenceObjectClass.DM_Name() ?? string.Empty;
            var memberCount = referenceObjectClass.DM_MemberCount();
            ConstraintsManager.ISchConstraintObject constraintObject = null;
            switch (referenceObjectClass)
            {
                case RT_Workspace.INetClass:
                    AddObjectClassWithMembers(name => constraintsManagerAdapter.AddConstraintNetClass(name, ConstraintsManager.TConstraintDomain.eACDomain_Schematic, false), constraintsManagerAdapter.AddConstraintNet2NetClass);
                    break;
                case RT_Workspace.IDifferentialPairClass:
                    AddObjectClassWithMembers(name => constraintsManagerAdapter.AddConstraintDifferentialPairClass(name, false), constraintsManagerAdapter.AddConstraintDifferentialPair2DifferentialPairClass);
                    break;
                case RT_Workspace.IxSignalClass:
                    AddObjectClassWithMembers(constraintsManagerAdapter.AddConstraintxSignalClass, constraintsManagerAdapter.AddConstraintPinPair2xSignalClass);
                    break;
                case RT_Workspace.IxNet:
                    AddObjectClassWithMembers(constraintsManagerAdapter.AddConstraintxNet, constraintsManagerAdapter.AddConstraintNet2xNet);
                    break;
                case RT_Workspace.IxNetClass:
                    AddObjectClassWithMembers(name => constraintsManagerAdapter.AddConstraintxNetClass(name, false), constraintsManagerAdapter.AddConstraintxNet2xNetClass);
                    break;
            }

            // Local function sharing className, memberCount and the outer constraintObject
            // variable; its assignment is what the check after the switch reads. The generic T
            // lets factories returning different adapter types be passed while the result is
            // stored as ISchConstraintObject.
            void AddObjectClassWithMembers<T>(Func<string, T> addConstraintObject,
                Func<string, string, bool> addConstraintObject2ObjectClass) where T: ConstraintsManager.ISchConstraintObject
            {
                constraintObject = addConstraintObject(className);
                if (constraintObject == null)
                {
                    return;
                }
                // Members are read by index from the reference class, and a null member name is
                // passed as an empty string; with memberCount 3 the attach delegate is called
                // three times with the same class name.
                for (var memberIndex = 0; memberIndex < memberCount; ++memberIndex)
                {
                    addConstraintObject2ObjectClass(className, referenceObjectClass.DM_Members(memberIndex) ?? string.Empty);
                }
            }

            // Null here means either the factory returned null or no case matched, in which case
            // the local function never ran.
            if (constraintObject == null)
            {
                return false;
            }
            cmdResponseMsg = Resources.ClassObjectAddedMsg + className;
            return true;
        }

        /// <summary>
        /// Object class removal: Preswap checks type support, Validate requires a class of the same
        /// kind and name, and Perform calls that kind's remove method with the name. No message is
        /// produced.
        /// </summary>
        public bool HandleRemoveObjectClassCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IObjectClass objectToRemove)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return HandleObjectClassCommand_CheckSupport(objectToRemove);
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveObjectClassCommand_Validate(objectToRemove);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveObjectClassCommand_Perform(objectToRemove);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleRemoveObjectClassCommand_Validate(RT_Workspace.IObjectClass objectToRemove)
        {
            var name = objectToRemove.DM_Name() ?? string.Empty;
            return objectToRemove switch
            {
                RT_Workspace.INetClass _ => constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed(name),
                RT_Workspace.IDifferentialPairClass _ => constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed(name),
                RT_Workspace.IxSignalClass _ => constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed(name),
                RT_Workspace.IxNet _ => constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed(name),
                RT_Workspace.IxNetClass _ => constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed(name),
                _ => false,
            };
        }

        private bool HandleRemoveObjectClassCommand_Perform(RT_Workspace.IObjectClass objectToRemove)
        {
            var name = objectToRemove.DM_Name() ?? string.Empty;
            return objectToRemove switch
            {
                RT_Workspace.INetClass _ => constraintsManagerAdapter.RemoveConstraintNetClass(name),
                RT_Workspace.IDifferentialPairClass _ => constraintsManagerAdapter.RemoveConstraintDifferentialPairClass(name),
                RT_Workspace.IxSignalClass _ => constraintsManagerAdapter.RemoveConstraintxSignalClass(name),
                RT_Workspace.IxNet _ => constraintsManagerAdapter.RemoveConstraintxNet(name),
                RT_Workspace.IxNetClass _ => constraintsManagerAdapter.RemoveConstraintxNetClass(name),
                _ => false,
            };
        }

        /// <summary>
        /// Adding a member to a class: Preswap checks the target parent's type, and Validate and
        /// Perform work on targetParent and referenceMember.
        /// </summary>
        public bool HandleAddMemberObjectClassCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IDMObject referenceMember, RT_Workspace.IObjectClass referenceParent,
            RT_Workspace.IObjectClass targetParent, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return HandleObjectClassCommand_CheckSupport(targetParent);
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddMemberObjectClassCommand_Validate(targetParent, referenceMember, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddMemberObjectClassCommand_Perform(targetParent, referenceMember, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Each class kind fixes the expected member type and how its name is read: nets use
        /// DM_FullNetName, while differential pairs, pin pairs and xNets use DM_Name. Validation
        /// fails when the target class is missing, when the member is not of the expected type
        /// (with no message), or when the member name is absent from the constraint data.
        /// </summary>
        private bool HandleAddMemberObjectClassCommand_Validate(RT_Workspace.IObjectClass targetParent, RT_Workspace.IDMObject referenceMember, ref string cmdResponseMsg)
        {
            var targetName = targetParent.DM_Name() ?? string.Empty;

            // Net members are checked here and in the xNet branch with
            // ContainsConstraintNetAdapterNamed, while member removal checks nets with
            // DoesConstraintsDataContainNetNamed.
            if (targetParent is RT_Workspace.INetClass)
            {
                return DoesObjectClassHaveObjectAddedToClass<RT_Workspace.INet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed,
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.ContainsConstraintNetAdapterNamed,
                    Resources.NetClassWithNameMsgPrefix,
                    Resources.NetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IDifferentialPairClass)
            {
                return DoesObjectClassHaveObjectAddedToClass<RT_Workspace.IDifferentialPair>(
                    constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed,
                    referenceDifferentialPair => referenceDifferentialPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairNamed,
                    Resources.DifferentialPairClassWithNameMsgPrefix,
                    Resources.DifferentialPairWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxSignalClass)
            {
                return DoesObjectClassHaveObjectAddedToClass<RT_Workspace.IPinPair>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed,
                    referencePinPair => referencePinPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainPinPairNamed,
                    Resources.xSignalClassWithNameMsgPrefix,
                    Resources.xSignalWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxNet)
            {
                return DoesObjectClassHaveObjectAddedToClass<RT_Workspace.INet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed,
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.ContainsConstraintNetAdapterNamed,
                    Resources.xNetWithNameMsgPrefix,
                    Resources.NetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxNetClass)
            {
                return DoesObjectClassHaveObjectAddedToClass<RT_Workspace.IxNet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed,
                    referencexNet => referencexNet.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed,
                    Resources.xNetClassWithNameMsgPrefix,
                    Resources.xNetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            return false;
        }

        /// <summary>
        /// Uses the same type mapping as validation but does not repeat the existence checks; the
        /// attach delegate's bool is the result, and on success the message is the member prefix,
        /// the member's name and the added-to-class suffix.
        /// </summary>
        private bool HandleAddMemberObjectClassCommand_Perform(RT_Workspace.IObjectClass targetParent, RT_Workspace.IDMObject referenceMember, ref string cmdResponseMsg)
        {
            var targetName = targetParent.DM_Name() ?? string.Empty;

            if (targetParent is RT_Workspace.INetClass)
            {
                return IsObjectAddedToClassSuccessful<RT_Workspace.INet>(
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.AddConstraintNet2NetClass,
                    Resources.NetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IDifferentialPairClass)
            {
                return IsObjectAddedToClassSuccessful<RT_Workspace.IDifferentialPair>(
                    referenceDifferentialPair => referenceDifferentialPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.AddConstraintDifferentialPair2DifferentialPairClass,
                    Resources.DifferentialPairWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxSignalClass)
            {
                return IsObjectAddedToClassSuccessful<RT_Workspace.IPinPair>(
                    referencePinPair => referencePinPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.AddConstraintPinPair2xSignalClass,
                    Resources.xSignalWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxNet)
            {
                return IsObjectAddedToClassSuccessful<RT_Workspace.INet>(
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.AddConstraintNet2xNet,
                    Resources.NetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            if (targetParent is RT_Workspace.IxNetClass)
            {
                return IsObjectAddedToClassSuccessful<RT_Workspace.IxNet>(
                    referencexNet => referencexNet.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.AddConstraintxNet2xNetClass,
                    Resources.xNetWithNameMsgPrefix,
                    ref cmdResponseMsg, targetName, referenceMember);
            }
            return false;
        }

        /// <summary>
        /// Member removal: Preswap checks the parent's type, Validate confirms that the parent
        /// class and the member exist, and Perform calls the kind-specific remove with class and
        /// member names. Neither phase writes a message.
        /// </summary>
        public bool HandleRemoveMemberObjectClassCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IDMObject memberObject, RT_Workspace.IObjectClass parentObject)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return HandleObjectClassCommand_CheckSupport(parentObject);
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveMemberObjectClassCommand_Validate(memberObject, parentObject);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveMemberObjectClassCommand_Perform(memberObject, parentObject);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Uses the overload that takes two existence queries. It checks that the member exists in
        /// the constraint data by name, not that it currently belongs to this class.
        /// </summary>
        private bool HandleRemoveMemberObjectClassCommand_Validate(RT_Workspace.IDMObject memberObject, RT_Workspace.IObjectClass parentObject)
        {
            var className = parentObject.DM_Name() ?? string.Empty;

            if (parentObject is RT_Workspace.INetClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.INet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed,
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainNetNamed,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IDifferentialPairClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IDifferentialPair>(
                    constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed,
                    referenceDifferentialPair => referenceDifferentialPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairNamed,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxSignalClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IPinPair>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed,
                    referencePinPair => referencePinPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainPinPairNamed,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxNet)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.INet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed,
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainNetNamed,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxNetClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IxNet>(
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed,
                    referencexNet => referencexNet.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed,
                    className, memberObject);
            }
            return false;
        }

        /// <summary>
        /// Uses the three-argument overload, which, despite sharing the validation helper's name,
        /// performs the removal through the supplied remove delegate and returns its result.
        /// </summary>
        private bool HandleRemoveMemberObjectClassCommand_Perform(RT_Workspace.IDMObject memberObject, RT_Workspace.IObjectClass parentObject)
        {
            var className = parentObject.DM_Name() ?? string.Empty;

            if (parentObject is RT_Workspace.INetClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.INet>(
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.RemoveConstraintNetFromNetClass,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IDifferentialPairClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IDifferentialPair>(
                    referenceDifferentialPair => referenceDifferentialPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.RemoveConstraintDifferentialPairFromDifferentialPairClass,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxSignalClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IPinPair>(
                    referencePinPair => referencePinPair.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.RemoveConstraintPinPairFromxSignalClass,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxNet)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.INet>(
                    referenceNet => referenceNet.DM_FullNetName() ?? string.Empty,
                    constraintsManagerAdapter.RemoveConstraintNetFromxNet,
                    className, memberObject);
            }
            if (parentObject is RT_Workspace.IxNetClass)
            {
                return DoesObjectClassContainObjectForRemovingFromClass<RT_Workspace.IxNet>(
                    referencexNet => referencexNet.DM_Name() ?? string.Empty,
                    constraintsManagerAdapter.RemoveConstraintxNetFromxNetClass,
                    className, memberObject);
            }
            return false;
        }

        /// <summary>
        /// Object class rename: Preswap checks the type of the class being changed; Validate and
        /// Perform use the reference class name and the current name of objectClassToChange.
        /// </summary>
        public bool HandleModifyObjectClassNameCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IObjectClass referenceObjectClass, RT_Workspace.IObjectClass objectClassToChange)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return HandleObjectClassCommand_CheckSupport(objectClassToChange);
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyObjectClassNameCommand_Validate(referenceObjectClass, objectClassToChange);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyObjectClassNameCommand_Perform(referenceObjectClass, objectClassToChange);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Succeeds when no class of the same kind already has the reference name and one does have
        /// the current name: for a net class currently "A" with reference name "B", it passes only
        /// if "B" is absent and "A" present. Equal names therefore fail, since the reference name
        /// is then present.
        /// </summary>
        private bool HandleModifyObjectClassNameCommand_Validate(RT_Workspace.IObjectClass referenceObjectClass, RT_Workspace.IObjectClass objectClassToChange)
        {
            var referenceClassName = referenceObjectClass.DM_Name() ?? string.Empty;
            var currentClassName = objectClassToChange.DM_Name() ?? string.Empty;

            switch (objectClassToChange)
            {
                case RT_Workspace.INetClass:
                    return !constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed(referenceClassName) &&
                           constraintsManagerAdapter.DoesConstraintsDataContainNetClassNamed(currentClassName);
                case RT_Workspace.IDifferentialPairClass:
                    return !constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed(referenceClassName) &&
                           constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairClassNamed(currentClassName);
                case RT_Workspace.IxSignalClass:
                    return !constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed(referenceClassName) &&
                           constraintsManagerAdapter.DoesConstraintsDataContainxSignalClassNamed(currentClassName);
                case RT_Workspace.IxNet:
                    return !constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed(referenceClassName) &&
                           constraintsManagerAdapter.DoesConstraintsDataContainxNetNamed(currentClassName);
                case RT_Workspace.IxNetClass:
                    return !constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed(referenceClassName) &&
                           constraintsManagerAdapter.DoesConstraintsDataContainxNetClassNamed(currentClassName);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Passes the reference name first and the current name second, the same order as the pin
        /// pair rename, and returns the adapter's result; the kind of objectClassToChange selects
        /// the rename method.
        /// </summary>
        private bool HandleModifyObjectClassNameCommand_Perform(RT_Workspace.IObjectClass referenceObjectClass, RT_Workspace.IObjectClass objectClassToChange)
        {
            var referenceClassName = referenceObjectClass.DM_Name() ?? string.Empty;
            var currentClassName = objectClassToChange.DM_Name() ?? string.Empty;

            switch (objectClassToChange)
            {
                case RT_Workspace.INetClass:
                    return constraintsManagerAdapter.RenameConstraintNetClass(referenceClassName, currentClassName);
                case RT_Workspace.IDifferentialPairClass:
                    return constraintsManagerAdapter.RenameConstraintDifferentialPairClass(referenceClassName, currentClassName);
                case RT_Workspace.IxSignalClass:
                    return constraintsManagerAdapter.RenameConstraintxSignalClass(referenceClassName, currentClassName);
                case RT_Workspace.IxNet:
                    return constraintsManagerAdapter.RenameConstraintxNet(referenceClassName, currentClassName);
                case RT_Workspace.IxNetClass:
                    return constraintsManagerAdapter.RenameConstraintxNetClass(referenceClassName, currentClassName);
                default:
                    return false;
            }
        }
        #endregion

        #region Differential Pair
        /// <summary>
        /// Differential pair add: Preswap accepts, Validate rejects an existing name with a
        /// message, and Perform builds the pair from its two nets.
        /// </summary>
        public bool HandleAddDifferentialPairCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IDifferentialPair differentialPair, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddDifferentialPairCommand_Validate(differentialPair, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddDifferentialPairCommand_Perform(differentialPair, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleAddDifferentialPairCommand_Validate(RT_Workspace.IDifferentialPair differentialPair, ref string cmdResponseMsg)
        {
            var diffPairName = differentialPair.DM_Name() ?? string.Empty;
            if (constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairNamed(diffPairName))
            {
                cmdResponseMsg = Resources.DifferentialPairWithNameMsgPrefix + diffPairName + Resources.AlreadyExistsMsgSuffix;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both nets must be set on the design object and both must already have constraint net
        /// adapters, looked up by full net name; the pair is created from those adapters. Every
        /// failure here returns false without a message.
        /// </summary>
        private bool HandleAddDifferentialPairCommand_Perform(RT_Workspace.IDifferentialPair differentialPair, ref string cmdResponseMsg)
        {
            var positiveNet = differentialPair.DM_PositiveNet();
            var negativeNet = differentialPair.DM_NegativeNet();
            
            if (positiveNet == null || negativeNet == null)
            {
                return false;
            }
            // Short-circuit evaluation skips the negative net lookup when the positive one fails;
            // negativeNetAdapter is read only on the path where both lookups succeeded.
            if (!constraintsManagerAdapter.TryGetConstraintNetAdapter(positiveNet.DM_FullNetName(), out var positiveNetAdapter) ||
                !constraintsManagerAdapter.TryGetConstraintNetAdapter(negativeNet.DM_FullNetName(), out var negativeNetAdapter))
            {
                return false;
            }

            var differentialPairName = differentialPair.DM_Name();
            if (constraintsManagerAdapter.AddDifferentialPair(differentialPairName, positiveNetAdapter, negativeNetAdapter) == null)
            {
                return false;
            }
            
            cmdResponseMsg = Resources.DifferentialPairAddedMsg + differentialPairName;
            return true;
        }

        /// <summary>
        /// Differential pair removal: Validate checks that the name exists, and Perform resolves
        /// the pair's adapter by name and removes it through that adapter.
        /// </summary>
        public bool HandleRemoveDifferentialPairCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IDifferentialPair differentialPair)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveDifferentialPairCommand_Validate(differentialPair);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveDifferentialPairCommand_Perform(differentialPair);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleRemoveDifferentialPairCommand_Validate(RT_Workspace.IDifferentialPair differentialPair)
        {
            var diffPairName = differentialPair.DM_Name() ?? string.Empty;
            return constraintsManagerAdapter.DoesConstraintsDataContainDifferentialPairNamed(diffPairName);
        }

        /// <summary>
        /// Removal takes the adapter object rather than the name, so the lookup must succeed first;
        /// a missing pair returns false.
        /// </summary>
        private bool HandleRemoveDifferentialPairCommand_Perform(RT_Workspace.IDifferentialPair differentialPair)
        {
            if (!constraintsManagerAdapter.TryGetConstraintDifferentialPairAdapter(differentialPair.DM_Name(), out var constraintDifferentialPairAdapter))
            {
                return false;
            }
            return constraintsManagerAdapter.RemoveDifferentialPair(constraintDifferentialPairAdapter);
        }
        #endregion

        #region Rule
        /// <summary>
        /// Routes an added rule by kind in this order: creepage, Z-axis clearance, keep-out
        /// clearance, then everything else. The first three go to collections held directly on the
        /// constraints manager adapter, while the rest attach to the constraint object named by the
        /// rule's first scope expression. Removal and modification use the same order.
        /// </summary>
        public bool HandleAddRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            if ((Specctra.ECDRuleKind)rule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_Creepage)
            {
                return AddCreepageRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else if ((Specctra.ECDRuleKind)rule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_ZAxisClearance)
            {
                return AddZAxisClearanceRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else if (IsKeepOutRule(rule))
            {
                return AddOtherRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else
            {
                return AddRuleCommand(mode, rule, ref cmdResponseMsg);
            }
        }

        /// <summary>
        /// Creepage rules, like the other rule groups below, accept Preswap unconditionally.
        /// </summary>
        private bool AddCreepageRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddCreepageRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddCreepageRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool AddZAxisClearanceRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddZAxisClearanceRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddZAxisClearanceRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool AddOtherRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddOtherRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddOtherRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Scope-bound rule switch; its Validate and Perform both resolve the target object from
        /// the rule's Scope1Expression.
        /// </summary>
        private bool AddRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleAddRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Fails with RuleScopeDoesntExist when the first scope expression resolves to no
        /// constraint object, and with RuleAlreadyExistsInScopeMsg when a constraint already on
        /// that object matches the rule.
        /// </summary>
        private bool HandleAddRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleScope = rule.DM_Scope1Expression();
            if (!TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            {
                cmdResponseMsg = Resources.RuleScopeDoesntExist;
                return false;
            }
            // ConstraintMatcher decides what counts as the same rule; Any stops at the first
            // constraint adapter it accepts.
            var constraintMatcher = new ConstraintMatcher(rule);
            if (constraintObjectAdapter.ConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleAlreadyExistsInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the scope again, independently of validation, then adds the rule with an empty
        /// id and false as the last argument. A null result leaves the command failed with no
        /// message; success formats RuleAddedMsg with the rule name.
        /// </summary>
        private bool HandleAddRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleScope = rule.DM_Scope1Expression();
            if (TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            {
                var ruleName = rule.DM_RuleName();
                if (constraintObjectAdapter.AddOrUpdateConstraint(string.Empty, rule.DM_RuleKind(), ruleName, rule.DM_Description(), ruleScope, rule.DM_Scope2Expression(),
                        rule.DM_Comment() ?? string.Empty, AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()),
                        false) != null)
                {
                    cmdResponseMsg = string.Format(Resources.RuleAddedMsg, ruleName);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The duplicate check for creepage rules runs against the adapter's
        /// CreepageConstraintAdapters collection; no scope lookup is made.
        /// </summary>
        private bool HandleAddCreepageRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (constraintsManagerAdapter.CreepageConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleAlreadyExistsInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the creepage rule with an empty id and false as the last argument, copying kind,
        /// name, description, both scope expressions, the comment (null becomes empty) and the
        /// document-tagged attributes.
        /// </summary>
        private bool HandleAddCreepageRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleName = rule.DM_RuleName();
            var comment = rule.DM_Comment() ?? string.Empty;
            var scope1 = rule.DM_Scope1Expression();
            var scope2 = rule.DM_Scope2Expression();
            int ruleKind = rule.DM_RuleKind();
            var description = rule.DM_Description();

            if (constraintsManagerAdapter.AddOrUpdateCreepageConstraint(string.Empty, ruleKind, ruleName, description, scope1, scope2,
                    comment, AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()), false) != null)
            {
                cmdResponseMsg = string.Format(Resources.RuleAddedMsg, ruleName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Z-axis clearance duplicates are checked against ZAxisClearanceConstraintAdapters, again
        /// without any scope lookup.
        /// </summary>
        private bool HandleAddZAxisClearanceRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (constraintsManagerAdapter.ZAxisClearanceConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleAlreadyExistsInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same field copy as the creepage add, sent to AddOrUpdateZAxisClearanceConstraint with an
        /// empty id.
        /// </summary>
        private bool HandleAddZAxisClearanceRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleName = rule.DM_RuleName();
            var comment = rule.DM_Comment() ?? string.Empty;
            var scope1 = rule.DM_Scope1Expression();
            var scope2 = rule.DM_Scope2Expression();
            int ruleKind = rule.DM_RuleKind();
            var description = rule.DM_Description();

            if (constraintsManagerAdapter.AddOrUpdateZAxisClearanceConstraint(string.Empty, ruleKind, ruleName, description, scope1, scope2, 
                   comment, AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName()), false) != null)
            {
                cmdResponseMsg = string.Format(Resources.RuleAddedMsg, ruleName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keep-out clearance rules are checked against OtherConstraintAdapters, not against
        /// scope-bound constraints, even though their kind is Clearance.
        /// </summary>
        private bool HandleAddOtherRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (constraintsManagerAdapter.OtherConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleAlreadyExistsInScopeMsg;
                return false;
            }
            return true;
        }

        private bool HandleAddOtherRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleName = rule.DM_RuleName();
            var scope1 = rule.DM_Scope1Expression();
            var scope2 = rule.DM_Scope2Expression();
            int ruleKind = rule.DM_RuleKind();
            var comment = rule.DM_Comment() ?? string.Empty;
            var description = rule.DM_Description();

            // Other constraints are passed as a TConstraintInfo object instead of separate
            // arguments, with no layer fields set; Id is left empty here, while the modify path
            // fills it with the matched constraint's id.
            if (constraintsManagerAdapter.AddOrUpdateOtherConstraint(new ConstraintsManager.TConstraintInfo
                {
                    Id = string.Empty,
                    Kind = ruleKind,
                    Name = ruleName,
                    Comment = comment,
                    Description = description,
                    Scope1 = scope1,
                    Scope2 = scope2,
                    Attributes = AppendWithSourceBoard(rule.DM_Attributes(), rule.DM_OwnerDocumentName())
                }, false) != null)
            {
                cmdResponseMsg = string.Format(Resources.RuleAddedMsg, ruleName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removal routing tests the rule's kind and keep-out name in the same order as the add
        /// routing.
        /// </summary>
        public bool HandleRemoveRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            if ((Specctra.ECDRuleKind)rule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_Creepage)
            {
                return RemoveCreepageRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else if ((Specctra.ECDRuleKind)rule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_ZAxisClearance)
            {
                return RemoveZAxisClearanceRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else if (IsKeepOutRule(rule))
            {
                return RemoveOtherRuleCommand(mode, rule, ref cmdResponseMsg);
            }
            else
            {
                return RemoveRuleCommand(mode, rule, ref cmdResponseMsg);
            }
        }

        private bool RemoveRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool RemoveCreepageRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveCreepageRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveCreepageRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool RemoveZAxisClearanceRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveZAxisClearanceRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveZAxisClearanceRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
        private bool RemoveOtherRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveOtherRuleCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveOtherRuleCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Same scope resolution as the add validation with the match test inverted: a matching
        /// constraint must exist, otherwise RuleDoesntExistInScopeMsg is set.
        /// </summary>
        private bool HandleRemoveRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleScope = rule.DM_Scope1Expression();
            if (!TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            {
                cmdResponseMsg = Resources.RuleScopeDoesntExist;
                return false;
            }
            var constraintMatcher = new ConstraintMatcher(rule);
            if (!constraintObjectAdapter.ConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        private bool HandleRemoveRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var ruleScope = rule.DM_Scope1Expression() ;
            if (TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            { 
                var constraintMatcher = new ConstraintMatcher(rule);
                // Only the first matching constraint is removed; if several constraints on the
                // object match the rule, the others remain.
                var constraintAdapter = constraintObjectAdapter.ConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
                if (constraintAdapter != null && constraintObjectAdapter.RemoveConstraint(constraintAdapter))
                {
                    var ruleName = rule.DM_RuleName();
                    cmdResponseMsg = string.Format(Resources.RuleRemovedMsg, ruleName);
                    return true;
                }
            }
            return false;
        }

        private bool HandleRemoveCreepageRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (!constraintsManagerAdapter.CreepageConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the first match in CreepageConstraintAdapters and passes that adapter to
        /// RemoveCreepageConstraint; the message is written only when both the match and the
        /// removal succeed.
        /// </summary>
        private bool HandleRemoveCreepageRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            var constraintAdapter = constraintsManagerAdapter.CreepageConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null && constraintsManagerAdapter.RemoveCreepageConstraint(constraintAdapter))
            {
                var ruleName = rule.DM_RuleName();
                cmdResponseMsg = string.Format(Resources.RuleRemovedMsg, ruleName);
                return true;
            }
            return false;
        }

        private bool HandleRemoveZAxisClearanceRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (!constraintsManagerAdapter.ZAxisClearanceConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Z-axis clearance removal follows the same first-match pattern against
        /// ZAxisClearanceConstraintAdapters.
        /// </summary>
        private bool HandleRemoveZAxisClearanceRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            var constraintAdapter = constraintsManagerAdapter.ZAxisClearanceConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null && constraintsManagerAdapter.RemoveZAxisClearanceConstraint(constraintAdapter))
            {
                var ruleName = rule.DM_RuleName();
                cmdResponseMsg = string.Format(Resources.RuleRemovedMsg, ruleName);
                return true;
            }
            return false;
        }

        private bool HandleRemoveOtherRuleCommand_Validate(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            if (!constraintsManagerAdapter.OtherConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keep-out removal follows the same first-match pattern against OtherConstraintAdapters.
        /// </summary>
        private bool HandleRemoveOtherRuleCommand_Perform(RT_Workspace.IRule rule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(rule);
            var constraintAdapter = constraintsManagerAdapter.OtherConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null && constraintsManagerAdapter.RemoveOtherConstraint(constraintAdapter))
            {
                var ruleName = rule.DM_RuleName();
                cmdResponseMsg = string.Format(Resources.RuleRemovedMsg, ruleName);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Routing is decided by the reference rule's kind and name, while the existing constraint
        /// is located with the target rule, so the target is searched in the collection chosen by
        /// the reference rule's kind.
        /// </summary>
        public bool HandleModifyRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            if ((Specctra.ECDRuleKind)referenceRule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_Creepage)
            {
                return ModifyCreepageRuleCommand(mode, referenceRule, targetRule, ref cmdResponseMsg);
            }
            else if ((Specctra.ECDRuleKind)referenceRule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_ZAxisClearance)
            {
                return ModifyZAxisClearanceRuleCommand(mode, referenceRule, targetRule, ref cmdResponseMsg);
            }
            else if (IsKeepOutRule(referenceRule))
            {
                return ModifyOtherRuleCommand(mode, referenceRule, targetRule, ref cmdResponseMsg);
            }
            else
            {
                return ModifyRuleCommand(mode, referenceRule, targetRule, ref cmdResponseMsg);
            }
        }

        private bool ModifyRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyRuleCommand_Validate(targetRule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyRuleCommand_Perform(referenceRule, targetRule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool ModifyCreepageRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyCreepageRuleCommand_Validate(targetRule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyCreepageRuleCommand_Perform(referenceRule, targetRule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool ModifyZAxisClearanceRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyZAxisClearanceRuleCommand_Validate(targetRule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyZAxisClearanceRuleCommand_Perform(referenceRule, targetRule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool ModifyOtherRuleCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleModifyOtherRuleCommand_Validate(targetRule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyOtherRuleCommand_Perform(referenceRule, targetRule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Modify validation looks only at the target rule: its scope must resolve and a matching
        /// constraint must exist there.
        /// </summary>
        private bool HandleModifyRuleCommand_Validate(RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var ruleScope = targetRule.DM_Scope1Expression();
            if (!TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            {
                cmdResponseMsg = Resources.RuleScopeDoesntExist;
                return false;
            }
            var constraintMatcher = new ConstraintMatcher(targetRule);
            if (!constraintObjectAdapter.ConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Locates the existing constraint with the target rule's scope and matcher, then writes
        /// the reference rule's fields under the matched constraint's unique id. Scope1 and Scope2
        /// come from the reference rule, but the object written to is the one resolved from the
        /// target's Scope1, and the message uses the target rule's name.
        /// </summary>
        private bool HandleModifyRuleCommand_Perform(RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var ruleScope = targetRule.DM_Scope1Expression();
            if (TryGetRuleScopeConstraintObjectAdapter(ruleScope, out var constraintObjectAdapter))
            {
                var constraintMatcher = new ConstraintMatcher(targetRule);
                var constraintAdapter = constraintObjectAdapter.ConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
                if (constraintAdapter != null)
                {
                    if (constraintObjectAdapter.AddOrUpdateConstraint(constraintAdapter.GetUniqueId(), referenceRule.DM_RuleKind(), referenceRule.DM_RuleName(), referenceRule.DM_Description(),
                            referenceRule.DM_Scope1Expression(), referenceRule.DM_Scope2Expression(),
                            referenceRule.DM_Comment() ?? string.Empty, 
                            AppendWithSourceBoard(referenceRule.DM_Attributes(), referenceRule.DM_OwnerDocumentName()),
                            false) == null)
                    {
                        var ruleName = targetRule.DM_RuleName();
                        cmdResponseMsg = string.Format(Resources.RuleModifiedMsg, ruleName);
                        return true;
                    }
                }
            }
            return false;
        }

        private bool HandleModifyCreepageRuleCommand_Validate(RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            if (!constraintsManagerAdapter.CreepageConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creepage modification follows the same pattern against CreepageConstraintAdapters: match
        /// by target rule, write the reference rule's fields with the matched unique id, and report
        /// with the target rule's name.
        /// </summary>
        private bool HandleModifyCreepageRuleCommand_Perform(RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            var constraintAdapter = constraintsManagerAdapter.CreepageConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null)
            {
                if (constraintsManagerAdapter.AddOrUpdateCreepageConstraint(constraintAdapter.GetUniqueId(), referenceRule.DM_RuleKind(), referenceRule.DM_RuleName(),
                    referenceRule.DM_Description(), referenceRule.DM_Scope1Expression(), referenceRule.DM_Scope2Expression(),
                        referenceRule.DM_Comment() ?? string.Empty, AppendWithSourceBoard(referenceRule.DM_Attributes(), referenceRule.DM_OwnerDocumentName()),
                        false) == null)
                {
                    var ruleName = targetRule.DM_RuleName();
                    cmdResponseMsg = string.Format(Resources.RuleModifiedMsg, ruleName);
                    return true;
                }
            }
            return false;
        }

        private bool HandleModifyZAxisClearanceRuleCommand_Validate(RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            if (!constraintsManagerAdapter.ZAxisClearanceConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same match-then-rewrite pattern as the creepage modify, against the Z-axis clearance
        /// collection.
        /// </summary>
        private bool HandleModifyZAxisClearanceRuleCommand_Perform(RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            var constraintAdapter = constraintsManagerAdapter.ZAxisClearanceConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null)
            {
                if (constraintsManagerAdapter.AddOrUpdateZAxisClearanceConstraint(constraintAdapter.GetUniqueId(), referenceRule.DM_RuleKind(), referenceRule.DM_RuleName ( ),
                    referenceRule.DM_Description(), referenceRule.DM_Scope1Expression(), referenceRule.DM_Scope2Expression(),
                        referenceRule.DM_Comment() ?? string.Empty, AppendWithSourceBoard(referenceRule.DM_Attributes(), referenceRule.DM_OwnerDocumentName()),
                        false) == null)
                {
                    var ruleName = targetRule.DM_RuleName();
                    cmdResponseMsg = string.Format(Resources.RuleModifiedMsg, ruleName);
                    return true;
                }
            }
            return false;
        }

        private bool HandleModifyOtherRuleCommand_Validate(RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            if (!constraintsManagerAdapter.OtherConstraintAdapters.Any(constraintMatcher.IsMatch))
            {
                cmdResponseMsg = Resources.RuleDoesntExistInScopeMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same match-then-rewrite pattern, with the matched unique id placed in the Id field of
        /// TConstraintInfo.
        /// </summary>
        private bool HandleModifyOtherRuleCommand_Perform(RT_Workspace.IRule referenceRule, RT_Workspace.IRule targetRule, ref string cmdResponseMsg)
        {
            var constraintMatcher = new ConstraintMatcher(targetRule);
            var constraintAdapter = constraintsManagerAdapter.OtherConstraintAdapters.FirstOrDefault(constraintMatcher.IsMatch);
            if (constraintAdapter != null)
            {
                if (constraintsManagerAdapter.AddOrUpdateOtherConstraint(new ConstraintsManager.TConstraintInfo
                    {
                        Id = constraintAdapter.GetUniqueId(),
                        Kind = referenceRule.DM_RuleKind(),
                        Name = referenceRule.DM_RuleName(),
                        Comment = referenceRule.DM_Comment() ?? string.Empty,
                        Description = referenceRule.DM_Description(),
                        Scope1 = referenceRule.DM_Scope1Expression(),
                        Scope2 = referenceRule.DM_Scope2Expression(),
                        Attributes = AppendWithSourceBoard(referenceRule.DM_Attributes(), referenceRule.DM_OwnerDocumentName())
                    }, false) == null)
                {
                    var ruleName = targetRule.DM_RuleName();
                    cmdResponseMsg = string.Format(Resources.RuleModifiedMsg, ruleName);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region ConstraintManagerData
        /// <summary>
        /// Constraint manager data add: Preswap and Validate both accept unconditionally, so
        /// unsupported data types are first detected in Perform.
        /// </summary>
        public bool HandleAddConstraintManagerDataCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleAddConstraintManagerDataCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Handles xNet differential pair data: its packed scope, positive and negative suffixes,
        /// prefix and the packed scopes of the positive and negative xNets are passed to
        /// AddOrUpdatexNetDiffPairData, and the message is formatted with the data type and state
        /// name. Any other IConstraintManagerData type fails with the unrecognised-data message.
        /// </summary>
        private bool HandleAddConstraintManagerDataCommand_Perform(RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            if (rule is IConstraintManagerxNetDiffPairData xNetDiffPairData)
            {
                constraintsManagerAdapter.AddOrUpdatexNetDiffPairData(
                    xNetDiffPairData.PackedScope, 
                    xNetDiffPairData.PositiveSuffix,
                    xNetDiffPairData.NegativeSuffix, 
                    xNetDiffPairData.Prefix, 
                    xNetDiffPairData.PositivexNetPackedScope,
                    xNetDiffPairData.NegativexNetPackedScope);
                cmdResponseMsg = string.Format(Resources.ConstraintManagerDataAddedMsg, ConstraintManagerDataType.XNetDiffPair, xNetDiffPairData.GetState_Name());
                return true;
            }
            
            cmdResponseMsg = string.Format(Resources.ConstraintManagerDataUnrecognisedMsg);
            return false;
        }


        /// <summary>
        /// Modification accepts in Preswap and Validate; Perform writes through the same
        /// AddOrUpdatexNetDiffPairData call as the add, with values taken from referenceRule.
        /// </summary>
        public bool HandleModifyConstraintManagerDataCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IConstraintManagerData referenceRule, RT_Workspace.IConstraintManagerData targetRule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleModifyConstraintManagerDataCommand_Perform(referenceRule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool HandleModifyConstraintManagerDataCommand_Perform(RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            if (rule is IConstraintManagerxNetDiffPairData xNetDiffPairData)
            {
                constraintsManagerAdapter.AddOrUpdatexNetDiffPairData(
                    xNetDiffPairData.PackedScope, 
                    xNetDiffPairData.PositiveSuffix,
                    xNetDiffPairData.NegativeSuffix, 
                    xNetDiffPairData.Prefix, 
                    xNetDiffPairData.PositivexNetPackedScope,
                    xNetDiffPairData.NegativexNetPackedScope);
                cmdResponseMsg = string.Format(Resources.ConstraintManagerDataModifiedMsg, ConstraintManagerDataType.XNetDiffPair, xNetDiffPairData.GetState_Name());
                return true;
            }
            
            cmdResponseMsg = string.Format(Resources.ConstraintManagerDataUnrecognisedMsg);
            return false;
        }

        public bool HandleRemoveConstraintManagerDataCommand(RT_Workspace.TECO_Mode mode, RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            switch (mode)
            {
                case RT_Workspace.TECO_Mode.eTM_Preswap:
                    return true;
                case RT_Workspace.TECO_Mode.eTM_Validate:
                    return HandleRemoveConstraintManagerDataCommand_Validate(rule, ref cmdResponseMsg);
                case RT_Workspace.TECO_Mode.eTM_Perform:
                    return HandleRemoveConstraintManagerDataCommand_Perform(rule, ref cmdResponseMsg);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// GetState_Id is compared against the adapter's xNet differential pair data count: with a
        /// count of 3, ids 0, 1 and 2 pass and 3 fails with the missing-data message naming the
        /// data type and state name.
        /// </summary>
        private bool HandleRemoveConstraintManagerDataCommand_Validate(RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            if (rule is IConstraintManagerxNetDiffPairData)
            {
                if (rule.GetState_Id() < constraintsManagerAdapter.GetxNetDiffPairDataCount())
                {
                    return true;
                }
                cmdResponseMsg = string.Format(Resources.ConstraintManagerDataMissingMsg, ConstraintManagerDataType.XNetDiffPair, rule.GetState_Name());
                return false;
            }
            
            cmdResponseMsg = string.Format(Resources.ConstraintManagerDataUnrecognisedMsg);
            return false;
        }

        /// <summary>
        /// Removal is keyed by the data's PackedScope rather than the id compared during
        /// validation; a false result from RemovexNetDiffPairData gives the missing-data message.
        /// </summary>
        private bool HandleRemoveConstraintManagerDataCommand_Perform(RT_Workspace.IConstraintManagerData rule, ref string cmdResponseMsg)
        {
            var ruleName = rule.GetState_Name();
            
            if (rule is IConstraintManagerxNetDiffPairData xNetDiffPairData)
            {
                if (constraintsManagerAdapter.RemovexNetDiffPairData(xNetDiffPairData.PackedScope))
                {
                    cmdResponseMsg = string.Format(Resources.ConstraintManagerDataAddedMsg, ConstraintManagerDataType.XNetDiffPair, ruleName);
                    return true;
                }
                cmdResponseMsg = string.Format(Resources.ConstraintManagerDataMissingMsg, ConstraintManagerDataType.XNetDiffPair, ruleName);
                return false;
            }
            
            cmdResponseMsg = string.Format(Resources.ConstraintManagerDataUnrecognisedMsg);
            return false;
        }

        #endregion
        
        #region Helper methods
        /// <summary>
        /// Resolves a rule's first scope expression to the constraint object it targets by trying
        /// the RuleScopesNamesUtils extractors in a fixed order: net, net class (or the literal
        /// "All"), differential pair, differential pair class, pin pair, xSignal class, xNet, xNet
        /// class. The first extractor that recognises the expression decides the object kind; if
        /// the adapter then has no object of that name, later kinds are not tried and the result is
        /// false.
        /// </summary>
        private bool TryGetRuleScopeConstraintObjectAdapter(string ruleScope, out ConstraintObjectAdapter constraintObjectAdapter)
        {
            constraintObjectAdapter = null;

            if (RuleScopesNamesUtils.TryExtractNetName(ruleScope, out var netName))
            {
                if (constraintsManagerAdapter.TryGetConstraintNetAdapter(netName, out var constraintNetAdapter))
                {
                    constraintObjectAdapter = constraintNetAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractNetClassName(ruleScope, out var netClassName) ||
                     string.Equals(ruleScope, @"All", StringComparison.OrdinalIgnoreCase))
            {
                // When netClassName is null after the extractor call, the lookup uses the net
                // class named "All Nets", the same name used for the default scope in the same-net
                // matrix rebuild.
                netClassName = netClassName ?? @"All Nets";
                if (constraintsManagerAdapter.TryGetConstraintNetClassAdapter(netClassName,
                        out var constraintNetClassAdapter))
                {
                    constraintObjectAdapter = constraintNetClassAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractDifferentialPairName(ruleScope, out var diffPairName))
            {
                if (constraintsManagerAdapter.TryGetConstraintDifferentialPairAdapter(diffPairName,
                        out var constraintDifferentialPairAdapter))
                {
                    constraintObjectAdapter = constraintDifferentialPairAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractDifferentialPairClassName(ruleScope, out var differentialPairClassName))
            {
                if (constraintsManagerAdapter.TryGetConstraintDifferentialPairClassAdapter(
                        differentialPairClassName, out var constraintDifferentialPairClassAdapter))
                {
                    constraintObjectAdapter = constraintDifferentialPairClassAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractPinPairName(ruleScope, out var pinPairName))
            {
                if (constraintsManagerAdapter.TryGetConstraintPinPairAdapter(
                        pinPairName, out var constraintPinPairAdapter))
                {
                    constraintObjectAdapter = constraintPinPairAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractxSignalClassName(ruleScope, out var xSignalClassName))
            {
                if (constraintsManagerAdapter.TryGetConstraintxSignalClassAdapter(
                        xSignalClassName, out var constraintxSignalClassAdapter))
                {
                    constraintObjectAdapter = constraintxSignalClassAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractxNetName(ruleScope, out var xNetName))
            {
                if (constraintsManagerAdapter.TryGetConstraintxNetAdapter(xNetName, out var constraintxNetAdapter))
                {
                    constraintObjectAdapter = constraintxNetAdapter;
                }
            }
            else if (RuleScopesNamesUtils.TryExtractxNetClassName(ruleScope, out var xNetClassName) &&
                     constraintsManagerAdapter.TryGetConstraintxNetClassAdapter(xNetClassName,
                         out var constraintxNetClassAdapter))
            {
                constraintObjectAdapter = constraintxNetClassAdapter;
            }
            // The out value was set to null at the start, so the result is true exactly when one
            // branch found an adapter.
            return constraintObjectAdapter != null;
        }

        /// <summary>
        /// A keep-out rule is a Clearance-kind rule whose name is exactly "Clearance_KeepOut";
        /// string.Equals here is ordinal and case-sensitive, so "clearance_keepout" is routed as an
        /// ordinary scope-bound rule.
        /// </summary>
        private static bool IsKeepOutRule(RT_Workspace.IRule rule)
        {
            return ((Specctra.ECDRuleKind)rule.DM_RuleKind() == Specctra.ECDRuleKind.eRuleKind_Clearance) && rule.DM_RuleName().Equals("Clearance_KeepOut");
        }

        /// <summary>
        /// Returns true when the class name is free, meaning it has to be added; otherwise writes
        /// prefix, name and AlreadyExistsMsgSuffix, so an existing net class "HS" gives
        /// NetClassWithNameMsgPrefix followed by "HS" and the suffix.
        /// </summary>
        bool DoesObjectClassHasToBeAdded(Func<string, bool> doesConstraintsDataContainObjectClassNamed,
            string objectClassWithNameMsgPrefix, ref string cmdResponseMsgTemp, string className)
        {
            if (doesConstraintsDataContainObjectClassNamed(className))
            {
                cmdResponseMsgTemp = objectClassWithNameMsgPrefix + className + Resources.AlreadyExistsMsgSuffix;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure: the target class must exist
        /// (message with the class prefix), referenceMember must be a T (no message on mismatch),
        /// and the member's name must exist (message with the member prefix). The name comes from
        /// the supplied delegate, so nets are matched by full net name and other members by
        /// DM_Name.
        /// </summary>
        bool DoesObjectClassHaveObjectAddedToClass<T>(Func<string, bool> doesConstraintsDataContainObjectClassNamed,
            Func<T, string> getReferenceObjectName, Func<string, bool> doesConstraintsDataContainObjectNamed,
            string objectClassWithNameMsgPrefix, string objectWithNameMsgPrefix,
            ref string cmdResponseMsgTemp, string targetName, RT_Workspace.IDMObject referenceMember) where T: RT_Workspace.IDMObject
        {
            if (!doesConstraintsDataContainObjectClassNamed(targetName))
            {
                cmdResponseMsgTemp = objectClassWithNameMsgPrefix + targetName + Resources.DoesntExistMsgSuffix;
                return false;
            }
            T referenceObject;
            if (referenceMember is T item)
            {
                referenceObject = item;
            }
            else
            {
                return false;
            }
            var referenceObjectName = getReferenceObjectName(referenceObject);
            if (!doesConstraintsDataContainObjectNamed(referenceObjectName))
            {
                cmdResponseMsgTemp = objectWithNameMsgPrefix + referenceObjectName + Resources.DoesntExistMsgSuffix;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Casts the member to T, reads its name, and calls the attach delegate with class name
        /// then member name. The message is set only on success; a type mismatch or a false result
        /// leaves it unchanged.
        /// </summary>
        bool IsObjectAddedToClassSuccessful<T>(Func<T, string> getReferenceObjectName,
            Func<string, string, bool> addConstraintObject2ObjectClass, string objectWithNameMsgPrefix,
            ref string cmdResponseMsgTemp, string targetName, RT_Workspace.IDMObject referenceMember) where T : RT_Workspace.IDMObject
        {
            T referenceObject;
            if (referenceMember is T item)
            {
                referenceObject = item;
            }
            else
            {
                return false;
            }
            var referenceObjectName = getReferenceObjectName(referenceObject);
            if (addConstraintObject2ObjectClass(targetName, referenceObjectName))
            {
                cmdResponseMsgTemp = objectWithNameMsgPrefix + referenceObjectName + Resources.AddedToClassObjectMsgSuffix;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validation overload: the class must exist, the member must be a T, and its name must
        /// exist in the constraint data; every failure returns false without a message.
        /// </summary>
        bool DoesObjectClassContainObjectForRemovingFromClass<T>(Func<string, bool> doesConstraintsDataContainObjectClassNamed,
            Func<T, string> getReferenceObjectName, Func<string, bool> doesConstraintsDataContainObjectNamed,
            string className, RT_Workspace.IDMObject memberObject)  where T : RT_Workspace.IDMObject
        {
            if (!doesConstraintsDataContainObjectClassNamed(className))
            {
                return false;
            }
            T referenceMember;
            if (memberObject is T item)
            {
                referenceMember = item;
            }
            else
            {
                return false;
            }
            var referenceObjectName = getReferenceObjectName(referenceMember);
            if (!doesConstraintsDataContainObjectNamed(referenceObjectName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removal overload: the same cast and name read, then the remove delegate is called with
        /// class name then member name and its result is returned; the class is not checked again
        /// here.
        /// </summary>
        bool DoesObjectClassContainObjectForRemovingFromClass<T>(Func<T, string> getReferenceObjectName,
            Func<string, string, bool> removeConstraintObjectFromObjectClass,
            string className, RT_Workspace.IDMObject memberObject) where T: RT_Workspace.IDMObject
        {
            T referenceMember;
            if (memberObject is T item)
            {
                referenceMember = item;
            }
            else
            {
                return false;
            }
            var referenceObjectName = getReferenceObjectName(referenceMember);
            if (removeConstraintObjectFromObjectClass(className, referenceObjectName))
            {
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }
}
