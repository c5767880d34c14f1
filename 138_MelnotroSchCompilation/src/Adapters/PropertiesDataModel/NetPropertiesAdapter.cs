/*
 * Exposes one net, as reached from a specific object occurrence in a schematic, through the
 * INetProperties interface: its global and local names, parameter, rule and class lists,
 * constraint-manager entries, visibility of constraint-managed parameters, and net color. The
 * lists are built on first use through Lazy fields, either from the base NetAdapter's parameters
 * or from the owner document's ConstraintsManagerAdapter. The local and differential-pair names
 * are cached in string fields the first time they are calculated. Constraint rule edits run
 * through ExecuteInConstraintManagerTransaction, keep the cached rule list in step, and update the
 * directive parameters in the net's parameter set. Color changes are sent as a server NetColors
 * command aimed at a connection line in the occurrence's schematic file.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Schematic;
using Melnotro.Schematic.Extensions;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Remote;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.SchServer;
using Melnotro.Sch.Layer2Base.Legacy;
using Melnotro.Sch.SignalCreator.Implementation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Signal;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.SCHUtils;
using RT_PCB;
using RT_PropertiesDataModel;
using RT_SchConstraintsManager;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Point = Melnotro.Sch.Base.Geometry.Point;
using Constants = Melnotro.Edp.Classes.Composite.Constants;

namespace Melnotro.Sch.Compilation.Adapters.PropertiesDataModel
{
    /// <summary>
    /// Pairs a NetAdapter with the ObjectInfo occurrence it was reached from. The occurrence's
    /// schematic file path decides which document, connection line and underline color the local
    /// name and color members use.
    /// </summary>
    public class NetPropertiesAdapter : PropertiesAdapterBase, INetProperties
    {
        /// <summary>
        /// Source of the schematic file path used by CalculateLocalName,
        /// GetConnectionLinkOccurrenceForNetColors and GetNetColor.
        /// </summary>
        private readonly ObjectInfo objectOccurrence;
        private readonly NetAdapter baseNet;
        /// <summary>
        /// Filtered views of baseNet's parameters, each built once on first access, so parameters
        /// added to the net afterwards do not appear in them.
        /// </summary>
        private readonly Lazy<IReadOnlyList<ParameterPropertiesAdapter>> parameters;
        private readonly Lazy<IReadOnlyList<ParameterPropertiesAdapter>> rules;
        private readonly Lazy<IReadOnlyList<ParameterPropertiesAdapter>> classes;
        /// <summary>
        /// Kept as a mutable List so AddOrUpdateConstraintRule and RemoveConstraintRule can add and
        /// remove entries after the list has been collected.
        /// </summary>
        private readonly Lazy<List<ISchConstraint>> constraintRules;
        /// <summary>
        /// Read-only snapshots from the constraints manager; nothing in this class changes them
        /// after collection.
        /// </summary>
        private readonly Lazy<List<ISchConstraintNetClass>> constraintClasses;
        private readonly Lazy<List<ISchConstraintDifferentialPair>> constraintDiffPairs;
        private readonly Lazy<List<ISchConstraintDifferentialPairClass>> constraintDiffPairClasses;
        private readonly Lazy<List<ISchConstraintClearancesMatrixConstraint>> constraintClearanceMatrixConstraints;
        /// <summary>
        /// Owner parameter set of the net's first non-probe directive; its Value is null when there
        /// is no such directive or its owner is not an IParameterSet.
        /// </summary>
        private readonly Lazy<IParameterSet> parameterSet;
        /// <summary>
        /// Evaluated once in the constructor, so a later import into the constraint manager is not
        /// reflected here.
        /// </summary>
        private readonly bool isLockedByImportToConstraintManager;
        /// <summary>
        /// Cache for GetLocalName. Null means not yet calculated, and an empty result is cached
        /// like any other because the check is on null only.
        /// </summary>
        private string localName;
        private string differentialPairName;

        /// <summary>
        /// Only sets up the lazy collectors; apart from the lock flag, nothing is queried from the
        /// net or the constraints manager until first use.
        /// </summary>
        public NetPropertiesAdapter(ObjectInfo objectOccurrence, NetAdapter baseNet, DocumentBaseAdapter ownerDocument) : base(ownerDocument)
        {
            this.objectOccurrence = objectOccurrence;
            this.baseNet = baseNet;
            parameters = new Lazy<IReadOnlyList<ParameterPropertiesAdapter>>(CollectParameters);
            rules = new Lazy<IReadOnlyList<ParameterPropertiesAdapter>>(CollectRules);
            classes = new Lazy<IReadOnlyList<ParameterPropertiesAdapter>>(CollectClasses);
            parameterSet = new Lazy<IParameterSet>(FindParameterSet);
            constraintRules = new Lazy<List<ISchConstraint>>(CollectConstraintRules);
            constraintClasses = new Lazy<List<ISchConstraintNetClass>>(CollectConstraintClasses);
            constraintDiffPairs = new Lazy<List<ISchConstraintDifferentialPair>>(CollectConstraintDiffPairs);
            constraintDiffPairClasses = new Lazy<List<ISchConstraintDifferentialPairClass>>(CollectConstraintDiffPairClasses);
            constraintClearanceMatrixConstraints = new Lazy<List<ISchConstraintClearancesMatrixConstraint>>(CollectConstraintClearancesMatrixConstraints);
            // This is the only eager work, and it walks all of baseNet's directive objects.
            isLockedByImportToConstraintManager = GetIsLockedByImportToConstraintManager();
        }

        public NetAdapter GetBaseNet()
        {
            return baseNet;
        }

        /// <summary>
        /// A non-empty override wins; when OverrideNetName is null or "", the signal's full name is
        /// used instead.
        /// </summary>
        private static string GetFullNetNameToUse(NetAdapter net)
        {
            return string.IsNullOrEmpty(net.OverrideNetName) ? net.Signal.FullNameInfo.FullName : net.OverrideNetName;
        }

        private IReadOnlyList<ParameterPropertiesAdapter> CollectParameters()
        {
            // Keeps every parameter whose name is not a directive parameter name, as judged by
            // ParameterUtils.
            return CollectSpecificParameters(baseNetParam => !ParameterUtils.IsDirectiveParameterName(baseNetParam.DM_Name()));
        }

        private IReadOnlyList<ParameterPropertiesAdapter> CollectRules()
        {
            // Matches case-insensitively, so parameters named "rule" and "RULE" both count.
            return CollectSpecificParameters(baseNetParam => "Rule".Equals(baseNetParam.DM_Name(), StringComparison.OrdinalIgnoreCase));
        }

        private IReadOnlyList<ParameterPropertiesAdapter> CollectClasses()
        {
            // A class here is a parameter named either ClassName or DifferentialPairClassName,
            // compared case-insensitively.
            return CollectSpecificParameters(baseNetParam => "ClassName".Equals(baseNetParam.DM_Name(), StringComparison.OrdinalIgnoreCase) || "DifferentialPairClassName".Equals(baseNetParam.DM_Name(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Copies, by index, every constraint held by this net's constraint net. Returns an empty
        /// list when the net has no ConstraintNetAdapter.
        /// </summary>
        private List<ISchConstraint> CollectConstraintRules()
        {
            List<ISchConstraint> constraintRulesToReturn = new List<ISchConstraint>();

            ConstraintNetAdapter netConstraints = FindConstraintNet();

            if (netConstraints == null)
            {
                return constraintRulesToReturn;
            }

            int constraintCount = netConstraints.GetConstraintCount();
            for (int index = 0; index < constraintCount; index++)
            {
                ISchConstraint schConstraint = netConstraints.GetConstraint(index);
                constraintRulesToReturn.Add(schConstraint);
            }

            return constraintRulesToReturn;
        }

        /// <summary>
        /// Same pattern as CollectConstraintRules, but over the net classes that the constraint net
        /// reports.
        /// </summary>
        private List<ISchConstraintNetClass> CollectConstraintClasses()
        {
            List<ISchConstraintNetClass> constraintClassesToReturn = new List<ISchConstraintNetClass>();

            ConstraintNetAdapter netConstraints = FindConstraintNet();

            if (netConstraints == null)
            {
                return constraintClassesToReturn;
            }

            int constraintNetClassCount = netConstraints.GetConstraintNetClassCount();
            for (int index = 0; index < constraintNetClassCount; index++)
            {

                ISchConstraintNetClass schConstraintNetClass = netConstraints.GetConstraintNetClass(index);
                constraintClassesToReturn.Add(schConstraintNetClass);
            }

            return constraintClassesToReturn;
        }

        /// <summary>
        /// Scans every differential pair in the manager and keeps those whose positive or negative
        /// net is this net's constraint net. Returns empty when either the manager or the
        /// constraint net is missing.
        /// </summary>
        private List<ISchConstraintDifferentialPair> CollectConstraintDiffPairs()
        {
            List<ISchConstraintDifferentialPair> constraintDiffPairsToReturn = new List<ISchConstraintDifferentialPair>();

            ConstraintsManagerAdapter netConstraintsManager = OwnerDocument.DM_GetSchConstraintsManager() as ConstraintsManagerAdapter;

            if (netConstraintsManager == null)
            {
                return constraintDiffPairsToReturn;
            }

            ConstraintNetAdapter netConstraints = FindConstraintNet();

            if (netConstraints == null)
            {
                return constraintDiffPairsToReturn;
            }

            int constraintDifferentialPairCount = netConstraintsManager.GetConstraintDifferentialPairCount();
            for (int index = 0; index < constraintDifferentialPairCount; index++)
            {
                ISchConstraintDifferentialPair schConstraintDifferentialPair = netConstraintsManager.GetConstraintDifferentialPair(index);

                // Compared by reference, so a match needs the same ConstraintNetAdapter instance
                // that FindConstraintNet returned.
                if (schConstraintDifferentialPair.GetPositiveConstraintNet() == netConstraints || schConstraintDifferentialPair.GetNegativeConstraintNet() == netConstraints)
                {
                    constraintDiffPairsToReturn.Add(schConstraintDifferentialPair);
                }
            }

            return constraintDiffPairsToReturn;
        }

        /// <summary>
        /// Keeps a differential pair class when one of its member objects has the same name as one
        /// of this net's differential pairs. Because it reads constraintDiffPairs.Value, that list
        /// is collected first if it has not been already.
        /// </summary>
        private List<ISchConstraintDifferentialPairClass> CollectConstraintDiffPairClasses()
        {
            List<ISchConstraintDifferentialPairClass> constraintDiffPairClassesToReturn = new List<ISchConstraintDifferentialPairClass>();

            ConstraintsManagerAdapter netConstraintsManager = OwnerDocument.DM_GetSchConstraintsManager() as ConstraintsManagerAdapter;

            if (netConstraintsManager == null)
            {
                return constraintDiffPairClassesToReturn;
            }

            ConstraintNetAdapter netConstraints = FindConstraintNet();

            if (netConstraints == null)
            {
                return constraintDiffPairClassesToReturn;
            }

            int constraintDifferentialPairClassCount = netConstraintsManager.GetConstraintDifferentialPairClassCount();
            for (int index = 0; index < constraintDifferentialPairClassCount; index++)
            {
                ISchConstraintDifferentialPairClass schConstraintDifferentialPairClass = netConstraintsManager.GetConstraintDifferentialPairClass(index);
                int constraintObjectCount = schConstraintDifferentialPairClass.GetConstraintObjectCount();
                // The class is added once for every member that matches, so a class containing
                // both of this net's pairs is listed twice.
                for (int objectIndex = 0; objectIndex < constraintObjectCount; ++objectIndex)
                {
                    ISchConstraintObject constraintObject = schConstraintDifferentialPairClass.GetConstraintObject(objectIndex);
                    // String.Equals with no comparison argument is ordinal and case-sensitive.
                    if (constraintDiffPairs.Value.Any(dp => String.Equals(dp.GetName(), constraintObject.GetName())))
                    {
                        constraintDiffPairClassesToReturn.Add(schConstraintDifferentialPairClass);
                    }
                }
            }

            return constraintDiffPairClassesToReturn;
        }

        /// <summary>
        /// Collects this net's entries from the regular clearance matrix and then from the same-net
        /// matrix. The constraint net is checked before the manager here, but both must be present.
        /// </summary>
        private List<ISchConstraintClearancesMatrixConstraint> CollectConstraintClearancesMatrixConstraints()
        {
            List<ISchConstraintClearancesMatrixConstraint> constraintClearanceMatrixConstraintsToReturn = new List<ISchConstraintClearancesMatrixConstraint>();
            ConstraintNetAdapter netConstraints = FindConstraintNet();

            if (netConstraints == null)
            {
                return constraintClearanceMatrixConstraintsToReturn;
            }

            ConstraintsManagerAdapter netConstraintsManager = OwnerDocument.DM_GetSchConstraintsManager() as ConstraintsManagerAdapter;

            if (netConstraintsManager == null)
            {
                return constraintClearanceMatrixConstraintsToReturn;
            }

            ISchConstraintClearancesMatrix constraintClearancesMatrix = netConstraintsManager.GetConstraintClearancesMatrix();
            ISchConstraintClearancesMatrix constraintSameNetClearancesMatrix = netConstraintsManager.GetConstraintSameNetClearancesMatrix();

            // The last argument distinguishes the matrices: false for the regular one, true for
            // the same-net one. Regular entries always come first in the result.
            constraintClearanceMatrixConstraintsToReturn.AddRange(CollectConstraintFromClearanceMatrix(constraintClearancesMatrix, netConstraints, false));
            constraintClearanceMatrixConstraintsToReturn.AddRange(CollectConstraintFromClearanceMatrix(constraintSameNetClearancesMatrix, netConstraints, true));
            return constraintClearanceMatrixConstraintsToReturn;
        }

        /// <summary>
        /// Wraps each matching ParameterAdapter in a new ParameterPropertiesAdapter, keeping the
        /// order returned by baseNet.GetParameters.
        /// </summary>
        private IReadOnlyList<ParameterPropertiesAdapter> CollectSpecificParameters(Predicate<ParameterAdapter> predicate)
        {
            List<ParameterPropertiesAdapter> parametersToReturn = new List<ParameterPropertiesAdapter>();

            foreach (ParameterAdapter baseNetParam in baseNet.GetParameters().Where(baseNetParam => predicate.Invoke(baseNetParam)))
            {
                parametersToReturn.Add(new ParameterPropertiesAdapter(baseNetParam));
            }

            return parametersToReturn;
        }

        /// <summary>
        /// Takes the first directive that is not a current or power probe and returns its owner as
        /// an IParameterSet. Later directives are not examined, even when that first owner is null
        /// or of another type.
        /// </summary>
        private IParameterSet FindParameterSet()
        {
            foreach (NetItemDirectiveAdapter directiveObject in baseNet.GetDirectiveObjects())
            {
                if (!UDMUtils.IsCurrentOrPowerProbe(directiveObject))
                {
                    return directiveObject.DirectiveObject.SchData?.GetOwner() as IParameterSet;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves this net's constraint net by DM_NetName, freshly on every call. Returns null
        /// when the document has no ConstraintsManagerAdapter or the net is not registered with it.
        /// </summary>
        private ConstraintNetAdapter FindConstraintNet()
        {
            if (!(OwnerDocument.DM_GetSchConstraintsManager() is ConstraintsManagerAdapter netConstraintsManager))
            {
                return null;
            }
            
            if (!netConstraintsManager.TryGetConstraintNetAdapter(baseNet.DM_NetName(), out ConstraintNetAdapter netConstraints))
            {
                return null;
            }

            return netConstraints;
        }

        /// <summary>
        /// Finds the logical document by the occurrence's schematic path, asks it for the matching
        /// occurrence, and then resolves that occurrence's global signal id to a net in that
        /// document. Any failed step yields an empty string.
        /// </summary>
        private string CalculateLocalName()
        {
            string localName = String.Empty;
            string documentIdentifier = objectOccurrence.Value.GetSchematicFilePath();

            if (!(OwnerDocument.Project.GetDocumentByPath(documentIdentifier) is DocumentLogicalAdapter ownerDocumentSource))
            {
                return localName;
            }

            ObjectInfo connectionLinkOccurrence = ownerDocumentSource.GetMatchingObjectOccurrence(objectOccurrence);
            if (connectionLinkOccurrence != null)
            {
                Layer3Id localId = connectionLinkOccurrence.GlobalSignal.Id;

                NetAdapter localNet;
                // An occurrence reached through a harness entry is looked up in the harness nets,
                // since GetNet would not hold it.
                if (connectionLinkOccurrence.HarnessEntriesPath != null)
                {
                    localNet = ownerDocumentSource.GetHarnessNet(localId);
                }
                else
                {
                    localNet = ownerDocumentSource.GetNet(localId);
                }

                if (localNet != null)
                {
                    localName = GetFullNetNameToUse(localNet);
                }
            }

            return localName;
        }

        /// <summary>
        /// Joins the names of every differential pair the document lists for this net's id, sorted
        /// with AlphaNumericComparatorFast; for example, pairs named A and B give "A, B". Returns
        /// an empty string when the document returns null.
        /// </summary>
        private string CalculateDifferentialPairName()
        {
            string retval = string.Empty;
            IReadOnlyList<DifferentialPairAdapter> differentialPairs = OwnerDocument.GetDifferentialPair(baseNet.Id);            
            if (differentialPairs != null) 
            {
                retval = String.Join(", ", differentialPairs.Select(dp => dp.Name).OrderBy(dpName => dpName, AlphaNumericComparatorFast.Instance));
            }

            return retval;
        }

        /// <summary>
        /// Does nothing when no connection link can be found in the occurrence's schematic file.
        /// Otherwise it passes the hit point, object type and file path to the NetColors server
        /// command.
        /// </summary>
        void LaunchNetColorsCommand(string mainCommandParameter)
        {
            ObjectInfo connectionLinkOccurrence = GetConnectionLinkOccurrenceForNetColors();

            if (connectionLinkOccurrence != null)
            {
                Point hitLocation = GetHitLocation(connectionLinkOccurrence);
                Rt_Schematic.TObjectId occurrenceObjectId = connectionLinkOccurrence.Type;
                string connectionLinkOwnerProjectIdentifier = connectionLinkOccurrence.Value.GetSchematicFilePath();

                SchServerCommands.NetColors(mainCommandParameter, hitLocation, occurrenceObjectId, connectionLinkOwnerProjectIdentifier);
            }
        }

        /// <summary>
        /// Uses the occurrence itself if it is a ConnectionLink. Otherwise it takes the first
        /// ConnectionLink of the net's signal whose schematic path matches case-insensitively, and
        /// may return null.
        /// </summary>
        private ObjectInfo GetConnectionLinkOccurrenceForNetColors()
        {
            ObjectInfo connectionLinkOccurrenceToReturn;

            if (objectOccurrence.Value is ConnectionLink)
            {
                connectionLinkOccurrenceToReturn = objectOccurrence;
            }
            else
            {
                string schFilePath = objectOccurrence.Value.GetSchematicFilePath();
                connectionLinkOccurrenceToReturn = baseNet.Signal.Objects.Find<ConnectionLink>(connectionLink => connectionLink.GetSchematicFilePath().Equals(schFilePath, StringComparison.OrdinalIgnoreCase));
            }

            return connectionLinkOccurrenceToReturn;
        }

        /// <summary>
        /// Uses the location of the link's first active junction in its schematic. It falls back to
        /// default(Point) when the value is not a ConnectionLink or no junction is found.
        /// </summary>
        Point GetHitLocation(ObjectInfo connectionLinkOccurrence)
        {
            if (connectionLinkOccurrence.Value is ConnectionLink schLine)
            {
                Junction junctionToUse = schLine.GetFirstActiveJunction(schLine.GetSchematic(OwnerDocument.Project.Schematics));
                if (junctionToUse != null)
                {
                    return junctionToUse.Location;
                }
            }
            
            return default(Point);
        }

        public string GetGlobalName() // GlobalName contains the net name [and subnet name]. Doesn't include harness prefix if exists.
        {
            return GetFullNetNameToUse(baseNet);
        }

        public virtual string GetLocalName() // LocalName contains the harness prefix + net name [and subnet name] if any exists. Otherwise is identical to GlobalName.
        {
            // Calculated on the first call and cached in localName for later calls.
            return localName ?? (localName = CalculateLocalName());
        }

        /// <summary>
        /// A net counts as a power net when any of its Rule parameters holds an ampacity rule.
        /// </summary>
        public bool IsPowerNet()
        {
            return GetRuleByRuleKind(TRuleKind.ePCBRule_Ampacity) != null;
        }

        /// <summary>
        /// A net counts as high speed when any of its Rule parameters holds a max/min impedance
        /// rule.
        /// </summary>
        public bool IsHighSpeedNet()
        {
            return GetRuleByRuleKind(TRuleKind.eRule_MaxMinImpedance) != null;
        }

        private ParameterPropertiesAdapter GetRuleByRuleKind(TRuleKind ruleKind)
        {
            // The rule kind is turned into its identifier string from the RT_PCB table, which is
            // then matched against each rule parameter's text.
            string ruleKindString = RT_PCB.Consts.cRuleIdStrings[ruleKind];

            // A rule whose parameter is not an ISchParameter passes null text to the kind check.
            return rules.Value.FirstOrDefault(rule => Melnotro.Edp.Classes.StringParameters.ParameterUtils.IsRuleParameterValueOfSpecificKind((rule.GetParameter() as ISchParameter)?.GetState_Text(), ruleKindString));
        }

        public string GetDifferentialPairName()
        {
            // Cached the same way as the local name, so differential pairs changed later are not
            // picked up.
            return differentialPairName ?? (differentialPairName = CalculateDifferentialPairName());
        }

        public IParameterProperties GetParameter(int index)
        {
            // The list is backed by a List, so an index out of range throws
            // ArgumentOutOfRangeException; the other indexed getters behave the same way.
            return parameters.Value[index];
        }

        public int GetParametersCount()
        {
            return parameters.Value.Count;
        }

        public IParameterProperties GetRule(int index)
        {
            return rules.Value[index];
        }

        public int GetRulesCount()
        {
            return rules.Value.Count;
        }

        public IParameterProperties GetClass(int index)
        {
            return classes.Value[index];
        }

        public int GetClassesCount()
        {
            return classes.Value.Count;
        }

        /// <summary>
        /// Returns null when the net has no constraint net. When AddOrUpdateConstraint returns
        /// null, the existing constraint is treated as updated and is read back by its id. Either
        /// way, the directive rules in the parameter set are then brought in line with the
        /// constraint.
        /// </summary>
        public object AddOrUpdateConstraintRule(string uniqueId, int kind, string name, string description, string attributes)
        {
            ISchConstraint schConstraint = null;

            // schConstraint is assigned inside the local function, so the value returned is
            // whatever Transaction has set when this call returns.
            ExecuteInConstraintManagerTransaction(Transaction);

            void Transaction()
            {
                ConstraintNetAdapter netConstraints = FindConstraintNet();
                if (netConstraints == null)
                {
                    return;
                }

                // The rule takes the net's scope and the fixed category "All"; the empty string
                // and false are passed through to AddOrUpdateConstraint unchanged.
                string directiveObjectScope = baseNet.GetRuleScope();
                const string lowerCaseCategory = "All";
                schConstraint = netConstraints.AddOrUpdateConstraint(uniqueId, kind, name, description, directiveObjectScope, lowerCaseCategory, String.Empty, attributes, false);
                if (schConstraint != null)
                {
                    // Only newly added constraints are appended to the cached list; an updated one
                    // is already in it.
                    constraintRules.Value.Add(schConstraint);
                }
                else
                {
                    // Guid.Parse throws FormatException when uniqueId is not a valid GUID string.
                    Guid constraintUniqueId = Guid.Parse(uniqueId);
                    schConstraint = netConstraints.GetConstraint(constraintUniqueId);
                }

                // Update the related directives
                AddOrUpdateDirectiveRulesWithSchConstraint(OwnerDocument, parameterSet.Value, schConstraint);
            }

            return schConstraint;
        }

        /// <summary>
        /// Returns false for a non-ISchConstraint argument, for a net with no constraint net, or
        /// when the constraint net refuses the removal. Only a successful removal touches the
        /// directive rules and the cached list.
        /// </summary>
        public bool RemoveConstraintRule(object schConstraintObject)
        {
            bool ruleRemoved = false;

            if (schConstraintObject is ISchConstraint schConstraint)
            {
                ExecuteInConstraintManagerTransaction(Transaction);

                void Transaction()
                {
                    ConstraintNetAdapter netConstraints = FindConstraintNet();
                    if (netConstraints == null)
                    {
                        return;
                    }

                    if (netConstraints.RemoveConstraint(schConstraint))
                    {
                        RemoveDirectiveRulesWithSchConstraint(parameterSet.Value, schConstraint);
                        constraintRules.Value.Remove(schConstraint);
                        ruleRemoved = true;
                    }
                }
            }

            return ruleRemoved;
        }

        /// <summary>
        /// Derives the managed parameter name from the constraint object's name. Visible means at
        /// least one such parameter exists and none is hidden; for example, two parameters with one
        /// hidden gives false, and none at all gives false.
        /// </summary>
        public bool GetConstraintObjectVisibility(object schConstraintObject)
        {
            string constraintObjectName = ConstraintManagerParametersUtils.GetConstraintManagerObjectName(schConstraintObject);
            string constraintManagedParameterName = ConstraintManagerParametersUtils.GetConstraintManagedParameterName(constraintObjectName);
            List<SchParameter> constraintManagedParameters = GetConstraintManagedParameters(constraintManagedParameterName);

            if (constraintManagedParameters.IsEmpty())
            {
                return false;
            }

            return constraintManagedParameters.All(parameter => !parameter.GetState_IsHidden());
        }

        /// <summary>
        /// Sets the hidden flag on every matching parameter. When none exists, hiding does nothing,
        /// while showing creates one with the object's formula text.
        /// </summary>
        public void SetConstraintObjectVisibility(object schConstraintObject, bool isVisible)
        {
            string constraintObjectName = ConstraintManagerParametersUtils.GetConstraintManagerObjectName(schConstraintObject);
            string constraintManagedParameterName = ConstraintManagerParametersUtils.GetConstraintManagedParameterName(constraintObjectName);
            List<SchParameter> constraintManagedParameters = GetConstraintManagedParameters(constraintManagedParameterName);

            if (constraintManagedParameters.Any())
            {
                foreach (SchParameter constraintManagedParameter in constraintManagedParameters)
                {
                    constraintManagedParameter.SetState_IsHidden(!isVisible);
                }
            }
            else if (isVisible) // The parameter doesn't exist, but made visible so it needs to be created.
            {
                ISchParameter constraintManagedParameter = parameterSet.Value.AddParameter();
                // AddParameter can return null, in which case nothing is created.
                if (constraintManagedParameter != null)
                {
                    string constraintManagedParameterFormula = ConstraintManagerParametersUtils.GetConstraintManagedParameterFormula(constraintObjectName, true);
                    constraintManagedParameter.SetState_Name(constraintManagedParameterName);
                    constraintManagedParameter.SetState_Text(constraintManagedParameterFormula);
                    constraintManagedParameter.SetState_IsHidden(false);
                }
            }
        }

        public bool IsLockedByImportToConstraintManager()
        {
            return isLockedByImportToConstraintManager;
        }
        
        /// <summary>
        /// Searches only the first level of the parameter set for eParameter objects, matching
        /// names case-insensitively.
        /// </summary>
        List<SchParameter> GetConstraintManagedParameters(string constraintManagedParameterName)
        {
            List<SchParameter> constraintManagedParameters = new List<SchParameter>();
            foreach (SchParameter parameter in SchIterator.GetObjects<SchParameter>(parameterSet.Value, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter).Where(parameter => string.Equals(parameter.GetState_Name(), constraintManagedParameterName, StringComparison.OrdinalIgnoreCase)))
            {
                constraintManagedParameters.Add(parameter);
            }

            return constraintManagedParameters;
        }

        /// <summary>
        /// Unlike FindParameterSet, this checks every non-probe directive and is true if any owner
        /// parameter set is flagged as imported. A null owner counts as not imported.
        /// </summary>
        private bool GetIsLockedByImportToConstraintManager()
        {
            return baseNet.GetDirectiveObjects()
                .Where(directiveObject => !UDMUtils.IsCurrentOrPowerProbe(directiveObject))
                .Select(directiveObject => directiveObject.DirectiveObject.SchData?.GetOwner() as IParameterSet)
                .Any(schParameterSet => schParameterSet?.GetState_IsImportedToConstraintManager() ?? false);
        }

        /// <summary>
        /// Finds the first net line whose connection lies in the occurrence's schematic file and
        /// asks that file's document for its underline drawing color. Returns 0 when no line
        /// matches or the connection's owner is not an IGraphicalObject.
        /// </summary>
        public virtual uint GetNetColor()
        {
            string schFilePath = objectOccurrence.Value.GetSchematicFilePath();
            Connection connectionToUse = baseNet.GetLines().FirstOrDefault(line => line.Connection.GetSchematicFilePath().Equals(schFilePath, StringComparison.OrdinalIgnoreCase))?.Connection;
            IGraphicalObject graphicalObjectToUse = connectionToUse?.SchData.GetOwner() as IGraphicalObject;

            return graphicalObjectToUse?.GetOwnerDocumentExt().Get_UnderlineColorForDrawing(graphicalObjectToUse) ?? 0;
        }

        public virtual void SetNetColor(uint netColorIndex)
        {
            // The color index is sent as a NetColorIndex=value parameter, for example
            // NetColorIndex=3.
            LaunchNetColorsCommand($"NetColorIndex={netColorIndex}");
        }

        public virtual void SetCustomNetColor(uint customNetColor)
        {
            // The raw custom color value is sent as a CustomNetColor=value parameter.
            LaunchNetColorsCommand($"CustomNetColor={customNetColor}");
        }

        public virtual void ClearNetColor()
        {
            // NetColor=Clear asks the command to remove the net's color.
            LaunchNetColorsCommand($"NetColor=Clear");
        }

        public object GetParameterSet()
        {
            // Can return null when the net has no non-probe directive with a parameter set owner.
            return parameterSet.Value;
        }

        public object GetConstraintRule(int index)
        {
            // Returns the cached list entry, which includes constraints added through
            // AddOrUpdateConstraintRule on this adapter.
            return constraintRules.Value[index];
        }

        public int GetConstraintRulesCount()
        {
            return constraintRules.Value.Count;
        }

        public object GetConstraintNetClass(int index)
        {
            return constraintClasses.Value[index];
        }

        public int GetConstraintNetClassesCount()
        {
            return constraintClasses.Value.Count;
        }

        public object GetConstraintDiffPair(int index)
        {
            // Index into the pairs that reference this net's constraint net, in the manager's
            // order.
            return constraintDiffPairs.Value[index];
        }

        public int GetConstraintDiffPairsCount()
        {
            return constraintDiffPairs.Value.Count;
        }

        public object GetConstraintDiffPairClass(int index)
        {
            // May hold the same class more than once, as described in
            // CollectConstraintDiffPairClasses.
            return constraintDiffPairClasses.Value[index];
        }

        public int GetConstraintDiffPairClassesCount()
        {
            return constraintDiffPairClasses.Value.Count;
        }

        public object GetConstraintCleranceMatrixRule(int index)
        {
            // Regular-matrix entries come before same-net entries in this indexing.
            return constraintClearanceMatrixConstraints.Value[index];
        }

        public int GetConstraintCleranceMatrixRulesCount()
        {
            return constraintClearanceMatrixConstraints.Value.Count;
        }
    }
}
