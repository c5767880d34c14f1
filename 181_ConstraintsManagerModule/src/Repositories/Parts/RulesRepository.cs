/*
 * Connects constraint documents to the rules of the live PCB board. Default rules are made by
 * asking the board for a rule object of the matching kind and mapping it into a data model. Copies
 * are made by dispatching on RuleType to a per-type cloner, and scope expressions are checked
 * against one lazily created board rule that is then reused. The property setters cast the
 * interface to its concrete data class, assign the value and, for testpoint, SMD and flight-time
 * rules, stamp the current board document name as the rule's source. The board is fetched afresh
 * through the data provider on each use, so results follow whichever board the provider currently
 * returns.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.DataModels.Rules.Testpoints;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository : IRulesRepository
    {
        /// <summary>
        /// Supplies the board provider; BoardProvider calls into it on every access instead of
        /// holding a board reference.
        /// </summary>
        private readonly IDataProviderRepository dataProvider;

        /// <summary>
        /// Passed to the mapper when PCB rule values are mapped into data and when default values
        /// are set on new rules.
        /// </summary>
        private readonly IBoardInformationRepository boardInformationRepository;

        /// <summary>
        /// Passed to the mapper for scope mapping, and queried for the default InsideComponent
        /// scope when the default creepage or Z-axis clearance rule is cloned.
        /// </summary>
        private readonly IScopesRepository scopesRepository;

        /// <summary>
        /// Created on the first ScopeExpression validation that finds a board, then reused for
        /// every later check; it exists only to parse expressions.
        /// </summary>
        private IPCB_Rule1 scopeExpressionTestRule;

        public RulesRepository(IDataProviderRepository dataProviderRepository,
            IBoardInformationRepository boardInformationRepository,
            IScopesRepository scopesRepository)
        {
            this.dataProvider = dataProviderRepository;
            this.boardInformationRepository = boardInformationRepository;
            this.scopesRepository = scopesRepository;

            // When neck-down routing is not available, RoutingNeckDown is dropped from the group
            // map, so GetRuleGroupByType returns Undefined for it from then on.
            if (!dataProviderRepository.IsRoutingNeckDownAvailable())
            {
                RuleTypeToRuleGroupMap.Remove(RuleType.RoutingNeckDown);
            }
        }

        /// <summary>
        /// Uses an `as` cast, so a provider that is not an IPcbBoardProvider yields null, and the
        /// callers that dereference it then throw NullReferenceException.
        /// </summary>
        private IPcbBoardProvider BoardProvider => dataProvider.GetBoardProvider() as IPcbBoardProvider;

        /// <summary>
        /// Direct cast: a document that is not a ConstraintsDocument throws InvalidCastException.
        /// </summary>
        public void AddRule(IConstraintDocument document, IRuleData ruleData)
        {
            ((ConstraintsDocument)document).AddRule(ruleData);
        }

        /// <summary>
        /// Builds a rule whose values come from the board's own defaults for that kind, rather than
        /// from the mapper's SetDefaultValues used by CreateRule. Returns null when the mapper
        /// cannot construct a data model for the PCB rule.
        /// </summary>
        public IRuleData CreateDefaultRule(RuleType ruleType, IConstraintDocument document)
        {
            var board = BoardProvider.GetBoard(skipVerification: false) as IPCB_Board4;
            // Verified board access; the rule kind comes from RuleTypeHelper, not from the
            // mapper's MapRuleTypeToTRuleKind used in GetRuleGroupByType.
            IPCB_Rule defaultPcbRule = board.CreateRuleObject(RuleTypeHelper.ToRuleKind(ruleType));
            var rule = PcbIntegrationMapper.ConstructRule(defaultPcbRule, null);
            if (rule == null)
            {
                return null;
            }

            // Fills the new data object from the PCB rule's values, resolving scopes and board
            // data against the given document.
            PcbIntegrationMapper.MapPcbRuleToData(
                defaultPcbRule, rule,
                boardInformationRepository,
                scopesRepository,
                document);

            return rule;
        }

        /// <summary>
        /// A rule kind that the PCB server reports as obsolete maps to Undefined even when the map
        /// lists a group for it.
        /// </summary>
        public RuleGroup GetRuleGroupByType(RuleType ruleType)
        {
            // If no server interface is available, the obsolete check is skipped and the result
            // comes from the map alone.
            var serverModule = PcbHelper.GetServerModule(BoardProvider.GetBoard(skipVerification: false) as IPCB_Board4) as IPCB_ServerInterface;
            if (serverModule != null)
            {
                var ruleKind = PcbIntegrationMapper.MapRuleTypeToTRuleKind(ruleType);
                // eNoRuleKind has no PCB counterpart, so the server is not asked about it.
                if (ruleKind != TRuleKind.eNoRuleKind && serverModule.IsObsoleteRuleKind(ruleKind))
                {
                    return RuleGroup.Undefined;
                }
            }

            // Types missing from the map, including RoutingNeckDown after the constructor removed
            // it, give Undefined.
            return RuleTypeToRuleGroupMap.TryGetValue(ruleType, out var ruleGroup) ? ruleGroup : RuleGroup.Undefined;
        }

        /// <summary>
        /// Reattaching only restamps the source board name to the current board document; no other
        /// rule data changes.
        /// </summary>
        public void ReattachRule(IRuleData ruleData)
        {
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Used by CreateRule, by CloneRule when overrideSourceBoard is set, and by each testpoint,
        /// SMD and flight-time setter below.
        /// </summary>
        private void SetSourceBoard(IRuleData ruleData)
        {
            ruleData.SrcBoardName = BoardProvider.BoardDocumentName;
        }

        /// <summary>
        /// The general property setters use a direct cast to RuleData, so another implementation
        /// throws InvalidCastException. Unlike the typed setters further down, they leave
        /// SrcBoardName unchanged.
        /// </summary>
        public void SetRuleName(IRuleData ruleData, string value)
        {
            ((RuleData)ruleData).Name = value;
        }

        public void SetRuleComment(IRuleData ruleData, string value)
        {
            ((RuleData)ruleData).Comment = value;
        }

        public void SetRulePriority(IRuleData ruleData, ushort value)
        {
            ((RuleData)ruleData).Priority = value;
        }

        public void SetEnableRule(IRuleData ruleData, bool value)
        {
            ((RuleData)ruleData).IsEnabled = value;
        }

        /// <summary>
        /// Returns the board rule's own parse result. When there is no board, for example no
        /// provider or a null board, every expression is accepted and true is returned without
        /// creating the test rule.
        /// </summary>
        public bool ValidateScopeExpression(string scopeExpression)
        {
            if (scopeExpressionTestRule == null)
            {
                // Unverified board access with null-conditional steps, so a missing provider or
                // board ends in null here instead of an exception.
                var board = (dataProvider.GetBoardProvider() as IPcbBoardProvider)?.GetBoard(skipVerification: true) as IPCB_Board4;
                if (board == null)
                {
                    return true;
                }

                // A MaxMinWidth rule serves only as a carrier for CheckExpression; the cast to
                // IPCB_Rule1 is needed because that method is not reached through the IPCB_Rule
                // returned by CreateRuleObject.
                scopeExpressionTestRule = (IPCB_Rule1)board.CreateRuleObject(TRuleKind.eRule_MaxMinWidth);
            }

            return scopeExpressionTestRule.CheckExpression(scopeExpression);
        }

        public void SetRuleScopeExpressionValue(IRuleData ruleData, string value)
        {
            ((RuleData)ruleData).ScopeExpressionValue = value;
        }

        public void SetRuleScopeExpression2Value(IRuleData ruleData, string value)
        {
            ((RuleData)ruleData).ScopeExpression2Value = value;
        }

        /// <summary>
        /// Finds the clearance constraint for the default InsideComponent scope, then the creepage
        /// rule kept for that same scope, and returns a copy made by CloneRule. Returns null when
        /// that scope has no creepage rule.
        /// </summary>
        public IRuleData CloneDefaultCreepageRule(IConstraintDocument document)
        {
            var scopeData = scopesRepository.GetDefaultScope(ScopeType.InsideComponent);

            if (((ClearanceConstraintData)document.ClearanceConstraints[scopeData])
                .ScopesToCreepageRulesMap.TryGetValue(scopeData, out var ruleData))
            {
                // The map holds the value under a general rule type; the cast restates it as
                // CreepageData before cloning.
                var data = (CreepageData)ruleData;
                return CloneRule(data);
            }

            return null;
        }

        /// <summary>
        /// Same lookup as CloneDefaultCreepageRule, but it reads the Z-axis clearance map of the
        /// InsideComponent constraint; returns null when no entry exists.
        /// </summary>
        public IRuleData CloneDefaultZAxisClearanceRule(IConstraintDocument document)
        {
            var scopeData = scopesRepository.GetDefaultScope(ScopeType.InsideComponent);

            if (((ClearanceConstraintData)document.ClearanceConstraints[scopeData])
                .ScopesToZAxisClearanceRulesMap.TryGetValue(scopeData, out var ruleData))
            {
                var data = (ZAxisClearanceData)ruleData;
                return CloneRule(data);
            }

            return null;
        }

        /// <summary>
        /// Dispatches on RuleType. Any type without a case, such as the testpoint or SMD rules,
        /// returns null. overrideSourceBoard reaches only the clearance cloners, and afterwards it
        /// restamps any non-null clone with the current board name.
        /// </summary>
        public IRuleData CloneRule(IRuleData ruleData, bool overrideSourceBoard = false)
        {
            IRuleData clone = null;
            switch (ruleData.RuleType)
            {
                case RuleType.Clearance:
                    clone = CloneClearanceRule(ruleData, overrideSourceBoard);
                    break;
                // Both plane-clearance types share one cloner, which also receives
                // overrideSourceBoard.
                case RuleType.PlaneClearance:
                case RuleType.PowerPlaneClearance:
                    clone = ClonePhysicalClearanceRule(ruleData, overrideSourceBoard);
                    break;
                case RuleType.Creepage:
                    clone = CloneCreepageRule(ruleData);
                    break;
                case RuleType.ZAxisClearance:
                    clone = CloneZAxisClearanceRule(ruleData);
                    break;
                case RuleType.Width:
                    clone = CloneWidthRule(ruleData);
                    break;
                case RuleType.DiffPairsRouting:
                    clone = CloneDiffPairRule(ruleData);
                    break;
                case RuleType.RoutingVias:
                    clone = CloneRoutingViaStyleRule(ruleData);
                    break;
                case RuleType.PolygonConnectStyle:
                    clone = ClonePolygonConnectStyleRule(ruleData);
                    break;
                case RuleType.NetTopology:
                    clone = CloneRoutingTopology(ruleData);
                    break;
                case RuleType.MaxMinImpedance:
                    clone = CloneMaxMinImpedance(ruleData);
                    break;
                case RuleType.PermittedLayers:
                    clone = CloneRoutingLayers(ruleData);
                    break;
                case RuleType.MaximumViaCount:
                    clone = CloneMaximumViaCount(ruleData);
                    break;
                case RuleType.Length:
                    clone = CloneMaxMinLength(ruleData);
                    break;
                case RuleType.BackDrilling:
                    clone = CloneBackDrilling(ruleData);
                    break;
                case RuleType.StubLength:
                    clone = CloneDaisyChainStubLength(ruleData);
                    break;
                case RuleType.RoutingNeckDown:
                    clone = CloneRoutingNeckDown(ruleData);
                    break;
                case RuleType.MatchedLengths:
                    clone = CloneMatchedLengths(ruleData);
                    break;
            }

            // The null check keeps unsupported types from reaching SetSourceBoard; the restamp
            // after cloning replaces any board name the cloner copied.
            if (clone != null && overrideSourceBoard)
            {
                SetSourceBoard(clone);
            }

            return clone;
        }

        /// <summary>
        /// Starts from CreateRule, which gives defaults and the current board name, then copies
        /// comment, minimum, maximum and the source's SrcBoardName. The clone therefore keeps the
        /// source's board unless CloneRule restamps it. Name, priority and scope expressions are
        /// not copied here.
        /// </summary>
        private IRuleData CloneMaxMinImpedance(IRuleData ruleData)
        {
            var source = (MaxMinImpedanceData)ruleData;

            var clone = (MaxMinImpedanceData)CreateRule(RuleType.MaxMinImpedance);
            clone.Comment = ruleData.Comment;
            clone.Minimum = source.Minimum;
            clone.Maximum = source.Maximum;
            clone.SrcBoardName = ruleData.SrcBoardName;

            return clone;
        }

        /// <summary>
        /// Constructs an empty data object for the type, applies the mapper's defaults using board
        /// information, and then stamps the current board name, in that order.
        /// </summary>
        public IRuleData CreateRule(RuleType ruleType)
        {
            var rule = PcbIntegrationMapper.ConstructRule(ruleType);
            PcbIntegrationMapper.SetDefaultValues(ruleType, rule, boardInformationRepository);

            SetSourceBoard(rule);
            return rule;
        }

        /// <summary>
        /// Each testpoint setter uses an `as` cast, so a rule of another class gives null and the
        /// assignment throws NullReferenceException. After assigning, it stamps the current board
        /// as the source, so an edited rule counts as belonging to the open board.
        /// </summary>
        public void AssemblyTestPointSetMinSize(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).MinSize = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetPreferredSize(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).PreferredSize = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetMaxSize(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).MaxSize = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetMinHole(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).MinHole = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetMaxHole(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).MaxHole = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetPreferredHole(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).PreferredHole = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetGridOriginX(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).GridOriginX = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetGridOriginY(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).GridOriginY = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetGridSize(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).GridSize = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetGridTolerance(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).GridTolerance = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Boolean flags follow the same pattern as the length values: assign, then restamp the
        /// source board.
        /// </summary>
        public void AssemblyTestPointSetUseGrid(IAssemblyTestpointData ruleData, bool value)
        {
            (ruleData as AssemblyTestpointData).UseGrid = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetUnderComponent(IAssemblyTestpointData ruleData, bool value)
        {
            (ruleData as AssemblyTestpointData).UnderComponent = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetUseTopSide(IAssemblyTestpointData ruleData, bool value)
        {
            (ruleData as AssemblyTestpointData).UseTopSide = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetUseBottomSide(IAssemblyTestpointData ruleData, bool value)
        {
            (ruleData as AssemblyTestpointData).UseBottomSide = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetMinInterSpacing(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).MinInterSpacing = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetComponentBodyClearance(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).ComponentBodyClearance = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetBoardEdgeClearance(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).BoardEdgeClearance = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetDistanceToPadHole(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).DistanceToPadHole = value;
            SetSourceBoard(ruleData);
        }

        public void AssemblyTestPointSetDistanceToViaHole(IAssemblyTestpointData ruleData, LengthValue value)
        {
            (ruleData as AssemblyTestpointData).DistanceToViaHole = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Usage rules have their own data class; Kind takes a TestpointValidKind, and the board is
        /// restamped as with the size setters.
        /// </summary>
        public void SetAssemblyTestPointUsageKind(IAssemblyTestPointUsageData ruleData, TestpointValidKind value)
        {
            (ruleData as AssemblyTestPointUsageData).Kind = value;
            SetSourceBoard(ruleData);
        }

        public void SetAssemblyTestPointUsageAllowMultiple(IAssemblyTestPointUsageData ruleData, bool value)
        {
            (ruleData as AssemblyTestPointUsageData).AllowMultiple = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// The fabrication testpoint setters mirror the assembly ones property by property, but
        /// cast to FabricationTestpointData; each also restamps the source board.
        /// </summary>
        public void FabricationTestPointSetMinSize(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).MinSize = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetPreferredSize(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).PreferredSize = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetMaxSize(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).MaxSize = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetMinHole(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).MinHole = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetMaxHole(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).MaxHole = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetPreferredHole(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).PreferredHole = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetGridOriginX(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).GridOriginX = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetGridOriginY(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).GridOriginY = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetGridSize(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).GridSize = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetGridTolerance(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).GridTolerance = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetUseGrid(IFabricationTestpointData ruleData, bool value)
        {
            (ruleData as FabricationTestpointData).UseGrid = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetUnderComponent(IFabricationTestpointData ruleData, bool value)
        {
            (ruleData as FabricationTestpointData).UnderComponent = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetUseTopSide(IFabricationTestpointData ruleData, bool value)
        {
            (ruleData as FabricationTestpointData).UseTopSide = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetUseBottomSide(IFabricationTestpointData ruleData, bool value)
        {
            (ruleData as FabricationTestpointData).UseBottomSide = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetMinInterSpacing(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).MinInterSpacing = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetComponentBodyClearance(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).ComponentBodyClearance = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetBoardEdgeClearance(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).BoardEdgeClearance = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetDistanceToPadHole(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).DistanceToPadHole = value;
            SetSourceBoard(ruleData);
        }

        public void FabricationTestPointSetDistanceToViaHole(IFabricationTestpointData ruleData, LengthValue value)
        {
            (ruleData as FabricationTestpointData).DistanceToViaHole = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Fabrication usage mirrors the assembly usage setters, using
        /// FabricationTestPointUsageData.
        /// </summary>
        public void SetFabricationTestPointUsageKind(IFabricationTestPointUsageData ruleData, TestpointValidKind value)
        {
            (ruleData as FabricationTestPointUsageData).Kind = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Assigns AllowMultiple on the fabrication usage data and restamps the source board.
        /// </summary>
        public void SetFabricationTestPointUsageAllowMultiply(IFabricationTestPointUsageData ruleData, bool value)
        {
            (ruleData as FabricationTestPointUsageData).AllowMultiple = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// The SMD entry setters each change one of three independent boolean flags (AnyAngel,
        /// Corner, Side) and restamp the source board.
        /// </summary>
        public void SetSMDEntryAnyAngel(ISMDEntryData ruleData, bool value)
        {
            (ruleData as SMDEntryData).AnyAngel = value;
            SetSourceBoard(ruleData);
        }

        public void SetSMDEntryCorner(ISMDEntryData ruleData, bool value)
        {
            (ruleData as SMDEntryData).Corner = value;
            SetSourceBoard(ruleData);
        }

        public void SetSMDEntrySide(ISMDEntryData ruleData, bool value)
        {
            (ruleData as SMDEntryData).Side = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// The neck-down amount is a RelativePercentValue, not a length like the other SMD
        /// distances.
        /// </summary>
        public void SetSMDNeckDownNeckDown(ISMDNeckDownData ruleData, RelativePercentValue value)
        {
            (ruleData as SMDNeckDownData).NeckDown = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// The SMD-to-corner and SMD-to-plane rules each hold a single LengthValue Distance.
        /// </summary>
        public void SetSMDToCornerDistance(ISMDToCornerData ruleData, LengthValue value)
        {
            (ruleData as SMDToCornerData).Distance = value;
            SetSourceBoard(ruleData);
        }

        public void SetSMDToPlaneDistance(ISMDToPlaneData ruleData, LengthValue value)
        {
            (ruleData as SMDToPlaneData).Distance = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// The flight-time setters take nanosecond time values and set only Maximum; falling and
        /// rising are separate rule classes.
        /// </summary>
        public void SetFlightTimeFallingMaximum(IFlightTimeFallingData ruleData, TimeNanosecondValue value)
        {
            (ruleData as FlightTimeFallingData).Maximum = value;
            SetSourceBoard(ruleData);
        }

        public void SetFlightTimeRisingMaximum(IFlightTimeRisingData ruleData, TimeNanosecondValue value)
        {
            (ruleData as FlightTimeRisingData).Maximum = value;
            SetSourceBoard(ruleData);
        }
    }
}
