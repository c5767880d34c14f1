/*
 * Reads design rules from an EDIF node tree into a PCBDesignRulesDocument. Build finds the
 * 'design' child of the root and descends through header, boardSpec and rule. Each builder walks
 * its node's children, picks a branch by name without regard to case, and calls NodeProcessed on
 * every child. Nested builders return a finished object, or null after logging a warning, and the
 * caller adds only non-null results to the document's collections. Several lookups resolve names
 * against collections the same pass is still filling, so net groups, design rule units and stacks
 * must be built before anything that names them.
 */
using CRLib.PCB;
using EDIF;
using SDKImporter.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.Zuken.CR5000.PCB
{
    /// <summary>
    /// Fills the PCBDesignRulesDocument passed to the base class. Build is the entry point and
    /// reaches every other builder in this class; warnings for single bad nodes never stop the
    /// import.
    /// </summary>
    internal class DesignRulesBuilder : PCBDocumentBuilder
    {
        /// <summary>
        /// Casts the base Document on every access, so the constructor must receive a
        /// PCBDesignRulesDocument; any other PCBDocument makes the first access throw
        /// InvalidCastException.
        /// </summary>
        private PCBDesignRulesDocument DesignRulesDocument =>
            (PCBDesignRulesDocument)Document;
        
        public DesignRulesBuilder(PCBDocument document, EDIFNode rootNode)
            : base(document, rootNode)
        {
            // The log section is opened before Build runs, and it names the source file the later
            // warnings come from.
            Document.AddLogSection(String.Format("Analyze rules for board {0}", Document.SrcFileName));
        }

        /// <summary>
        /// Returns true once the design node has been found and walked. An ImporterException raised
        /// anywhere below is logged as a critical error with the file name, and the result becomes
        /// false. Warnings about rejected sub-nodes leave the result true.
        /// </summary>
        public override bool Build()
        {
            try
            {
                // A root without a 'design' child is handled as fatal, not as a warning, because
                // nothing else can be read without it.
                EDIFNode designNode = GetNodeChildByName(RootNode, "design");
                if (designNode == null)
                {
                    throw new ZukenException("'design' node not found in document.");
                }
                BuildDesign(designNode);
                return true;
            }
            catch(ImporterException e)
            {
                string message = String.Format(
                    "Document building critical error\n File : {0}\n {1}", Document.SrcFileName, e.Message);
                LogError(message);
                return false;
            }
        }
        /// <summary>
        /// Duplicate child names only raise a warning, and each duplicate still goes through its
        /// branch. A second header therefore overwrites the scalar fields set by the first, and a
        /// second rule section appends to the same collections.
        /// </summary>
        private void BuildDesign(EDIFNode designNode)
        {
            designNode.CheckName("design");
            if (!designNode.IsUniqueChildNames())
            {
                LogWarning(string.Format("Children names not unique in '{0}'.", designNode));
            }

            designNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("header", StringComparison.OrdinalIgnoreCase))
                {
                    BuildHeader(child);
                }
                else if (child.NameIs("boardSpec", StringComparison.OrdinalIgnoreCase))
                {
                    BuildBoardSpec(child);
                }
                else if (child.NameIs("rule", StringComparison.OrdinalIgnoreCase))
                {
                    BuildRules(child);
                }
                else if (child.NameIs("netlistAttribute", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("assign", StringComparison.OrdinalIgnoreCase))
                {
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                // Reached for every child, whether it was imported, skipped or unknown.
                NodeProcessed(child);
            });
        }
        /// <summary>
        /// Copies scalar header values onto the document. Each branch assigns rather than appends,
        /// so a repeated child replaces the earlier value.
        /// </summary>
        protected void BuildHeader(EDIFNode headerNode)
        {
            headerNode.CheckName("header");
            if (!headerNode.IsUniqueChildNames())
            {
                LogWarning(string.Format("Children names not unique in '{0}'.", headerNode));
            }

            headerNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("comment", StringComparison.OrdinalIgnoreCase))
                {
                    DesignRulesDocument.Comment = GetNodeValue(child);
                }
                else if (child.NameIs("technology", StringComparison.OrdinalIgnoreCase))
                {
                    DesignRulesDocument.Technology = GetNodeValue(child);
                }
                else if (child.NameIs("numberOfConductorLayer", StringComparison.OrdinalIgnoreCase))
                {
                    // The count is stored as read; no range check against the layers used
                    // elsewhere is made here.
                    DesignRulesDocument.NumberOfConductorLayer = GetNodeValueAsInt(child);
                }
                else if (child.NameIs("footprintSpecList", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("DesignRuleName", StringComparison.OrdinalIgnoreCase))
                {
                    DesignRulesDocument.DesignRuleName = GetNodeValue(child);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
        }

        /// <summary>
        /// Only patternWidth adds data to the document. The other names listed here are accepted
        /// silently.
        /// </summary>
        private void BuildBoardSpec(EDIFNode boardSpecNode)
        {
            boardSpecNode.CheckName("boardSpec");
            boardSpecNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("basicParameter", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("bareBoard", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("defaultGrid", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("drillingRule", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("patternWidth", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPatternWidth(child);
                }
                else if (child.NameIs("meshCutoutFigure", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("gridDef", StringComparison.OrdinalIgnoreCase) ||
                    TryProcessNodeAsObjectProperty(child, DesignRulesDocument.Container))
                {

                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
        }
        /// <summary>
        /// Each 'width' child becomes one PCBPatternWidth. Rejected widths are skipped, so the list
        /// holds only entries that passed BuilWidth's check.
        /// </summary>
        private void BuildPatternWidth(EDIFNode patterWidthNode)
        {
            patterWidthNode.CheckName("patternWidth");
            patterWidthNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    PCBPatternWidth patterWidth = BuilWidth(child);
                    if (patterWidth != null)
                    {
                        DesignRulesDocument.PatternWidth.Add(patterWidth);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
        }
        /// <summary>
        /// The width value comes from the node itself and the shape from its 'shape' child. If
        /// several shape children appear, the last one read wins.
        /// </summary>
        private PCBPatternWidth BuilWidth(EDIFNode widthNode)
        {
            widthNode.CheckName("width");
            PCBPatternWidth patterWidth = new PCBPatternWidth(
                GetNodeValueAsCoord(widthNode));

            widthNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("shape", StringComparison.OrdinalIgnoreCase))
                {
                    patterWidth.Shape = StrToPatterWidthShape(GetNodeValue(child));
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // Either a null Width or a Shape of UNKNOWN rejects the whole entry. For example, a
            // width node whose value reads as a coordinate but whose shape string
            // StrToPatterWidthShape does not recognise returns null.
            if (patterWidth.Width == null || patterWidth.Shape == PatterWidthShape.UNKNOWN)
            {
                LogWarning(string.Format("Cannot import {0} because width is undefined.", patterWidth));
                return null;
            }
            return patterWidth;
        }

        /// <summary>
        /// Walks the rule section in a single pass. The names of the board's default stacks are
        /// only remembered during the pass and resolved after it, so 'board' may come before or
        /// after the stacks it names. Other references are resolved at once against what earlier
        /// children have already added: stack layers look up units, and netGroupGroup looks up net
        /// groups and stacks.
        /// </summary>
        private void BuildRules(EDIFNode ruleNode)
        {
            ruleNode.CheckName("rule");
            // Locals captured by the lambda. A null value after the loop means the board node
            // named no stack of that kind.
            string defaultDesignRuleStackName = null;
            string defaultTraceRuleStackName = null;

            ruleNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("application", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("board", StringComparison.OrdinalIgnoreCase))
                {
                    // Only these two named children of 'board' are read. Any other content of the
                    // board node is ignored without a warning.
                    EDIFNode designRuleStackNameNode = GetNodeChildByName(child, "designRuleStack");
                    if (designRuleStackNameNode != null)
                    {
                        defaultDesignRuleStackName = GetNodeValue(designRuleStackNameNode);
                    }
                    EDIFNode traceRuleStackNameNode = GetNodeChildByName(child, "traceRuleStack");
                    if (traceRuleStackNameNode != null)
                    {
                        defaultTraceRuleStackName = GetNodeValue(traceRuleStackNameNode);
                    }
                }
                else if (child.NameIs("placementRule", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPlacementRules(child);
                }
                else if (child.NameIs("markingRule", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("testRule", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("holeRule", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("buildupViaRule", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("solderResistRule", StringComparison.OrdinalIgnoreCase))
                {
                    BuildSolderResistRule(child);
                }
                else if (child.NameIs("designRuleUnit", StringComparison.OrdinalIgnoreCase))
                {
                    PCBDesignRuleUnit designRuleUnit = BuildDesignRuleUnit(child);
                    if (designRuleUnit != null)
                    {
                        DesignRulesDocument.DesignRuleUnits.Add(designRuleUnit);
                    }
                }
                else if (child.NameIs("designRuleStack", StringComparison.OrdinalIgnoreCase))
                {
                    PCBDesignRuleStack designRuleStack = BuildDesignRuleStack(child);
                    if (designRuleStack != null)
                    {
                        DesignRulesDocument.DesignRuleStacks.Add(designRuleStack);
                    }
                }
                else if (child.NameIs("traceRuleStack", StringComparison.OrdinalIgnoreCase))
                {
                    PCBTraceRuleStack traceRuleStack = BuildTraceRuleStack(child);
                    if (traceRuleStack != null)
                    {
                        DesignRulesDocument.TraceRuleStacks.Add(traceRuleStack);
                    }
                }
                else if (child.NameIs("net", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("electricalNet", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("netGroup", StringComparison.OrdinalIgnoreCase))
                {
                    PCBNetGroup netGroup = BuildNetGroup(child);
                    if (netGroup != null)
                    {
                        DesignRulesDocument.NetGroups.Add(netGroup);
                    }
                }
                else if (child.NameIs("netGroupGroup", StringComparison.OrdinalIgnoreCase))
                {
                    PCBNetGroupGroup netGroupGroup = BuildNetGroupGroup(child);
                    if (netGroupGroup != null)
                    {
                        DesignRulesDocument.NetGroupGroups.Add(netGroupGroup);
                    }
                }
                else if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("defaultPadstack", StringComparison.OrdinalIgnoreCase))
                {
                    // The check is on the stored value, not on whether a defaultPadstack was seen
                    // before. An empty first value leaves the slot open, so a later
                    // defaultPadstack can still fill it.
                    if (String.IsNullOrEmpty(DesignRulesDocument.DefaultPadstack))
                    {
                        DesignRulesDocument.DefaultPadstack = GetNodeValue(child);
                    }
                    else
                    {
                        LogWarning(string.Format("Cannot import other defaultPadstacks except the first: {0}.", child));
                    }
                }
                else if (child.NameIs("qualifiedPadstack", StringComparison.OrdinalIgnoreCase))
                {
                    PCBQualifiedPadstack qualifiedPadstack = BuildQualifiedPadstack(child);
                    if (qualifiedPadstack != null)
                    {
                        DesignRulesDocument.QualifiedPadstacks.Add(qualifiedPadstack);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // Resolved only after the loop, when every stack of this rule section has been added.
            // If the board gave no name or an empty one, the default is not assigned here.
            if (!String.IsNullOrEmpty(defaultDesignRuleStackName))
            {
                DesignRulesDocument.DefaultDesignRuleStack =
                    DesignRulesDocument.DesignRuleStacks.FindByName(defaultDesignRuleStackName);
            }
            if (!String.IsNullOrEmpty(defaultTraceRuleStackName))
            {
                DesignRulesDocument.DefaultTraceRuleStack =
                    DesignRulesDocument.TraceRuleStacks.FindByName(defaultTraceRuleStackName);
            }

            // These warnings test the document fields, not the local names. They fire whether the
            // board named no stack or the lookup left the field null.
            if (DesignRulesDocument.DefaultDesignRuleStack == null)
            {
                LogWarning(string.Format("Cannot find default designRuleStack for board: {0}.", ruleNode));
            }
            if (DesignRulesDocument.DefaultTraceRuleStack == null)
            {
                LogWarning(string.Format("Cannot find default traceRuleStack for board: {0}.", ruleNode));
            }
        }
        /// <summary>
        /// Only compDRCGroupClearance children are imported. clearance and heightClearance are
        /// accepted without data, and anything else is warned about.
        /// </summary>
        private void BuildPlacementRules(EDIFNode placementRuleNode)
        {
            placementRuleNode.CheckName("placementRule");
            placementRuleNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("clearance", StringComparison.OrdinalIgnoreCase) ||
                    child.NameIs("heightClearance", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("compDRCGroupClearance", StringComparison.OrdinalIgnoreCase))
                {
                    PCBCompDRCGroupClearance compDRCGroupClearanceRule =
                        BuildCompDRCGroupClearance(child);
                    if (compDRCGroupClearanceRule != null)
                    {
                        DesignRulesDocument.CompDRCGroupClearanceRules.Add(compDRCGroupClearanceRule);
                    }

                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
        }
        /// <summary>
        /// Reads the clearance value from the node itself, the layer from its 'placementLayer'
        /// child, and the two group names from the first and second 'compDRCGroup' children by
        /// index. These children are looked up directly and are not walked.
        /// </summary>
        private PCBCompDRCGroupClearance BuildCompDRCGroupClearance(EDIFNode compDRCGroupClearanceNode)
        {
            compDRCGroupClearanceNode.CheckName("compDRCGroupClearance");
            double? value = GetNodeValueAsCoord(compDRCGroupClearanceNode);
            string placementLayerValue = GetNodeChildValue(compDRCGroupClearanceNode, "placementLayer");
            PlacementLayer placementLayer = StrToPlacementLayer(placementLayerValue);
            
            string compDRCGroup1 = null;
            EDIFNode compDRCGroup1Node = GetNodeChildByName(compDRCGroupClearanceNode, "compDRCGroup", 0);
            if (compDRCGroup1Node != null)
            {
                compDRCGroup1 = GetNodeValue(compDRCGroup1Node);
            }
            string compDRCGroup2 = null;
            EDIFNode compDRCGroup2Node = GetNodeChildByName(compDRCGroupClearanceNode, "compDRCGroup", 1);
            if (compDRCGroup2Node != null)
            {
                compDRCGroup2 = GetNodeValue(compDRCGroup2Node);
            }
            
            // Any missing part, or a layer StrToPlacementLayer does not recognise, logs one format
            // warning and returns null. For example, a node with a single compDRCGroup child
            // leaves compDRCGroup2 null and is rejected.
            if (value == null || compDRCGroup1 == null ||
                compDRCGroup2 == null || placementLayer == PlacementLayer.UNKNOWN)
            {
                LogWarning(String.Format("compDRCGroupClearance node has incorrect format: {0}.", compDRCGroupClearanceNode));
                return null;
            }
            PCBCompDRCGroupClearance compDRCGroupClearance =
                new PCBCompDRCGroupClearance(value, compDRCGroup1, compDRCGroup2, placementLayer);
            return compDRCGroupClearance;
        }

        /// <summary>
        /// Only clearances under the 'flow' child are imported, and other children of
        /// solderResistRule are not examined. A rule without flow logs a warning and adds nothing.
        /// </summary>
        private void BuildSolderResistRule(EDIFNode solderResistRuleNode)
        {
            solderResistRuleNode.CheckName("solderResistRule");
            EDIFNode flowNode = GetNodeChildByName(solderResistRuleNode, "flow");
            if (flowNode == null)
            {
                LogWarning(string.Format("Flow node not found in solderResistRule: {0}.", solderResistRuleNode));
                return;
            }
            flowNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("clearance", StringComparison.OrdinalIgnoreCase))
                {
                    // Shares BuildClearance with design rule units, so the same two-party check
                    // applies to solder-resist clearances.
                    PCBRuleClearance solderResistClearance =
                        BuildClearance(child);
                    if (solderResistClearance != null)
                    {
                        DesignRulesDocument.SolderResistRules.Add(solderResistClearance);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
        }

        /// <summary>
        /// The name comes from the node's own value, and From and To come from its children. All
        /// three are required.
        /// </summary>
        private PCBQualifiedPadstack BuildQualifiedPadstack(EDIFNode qualifiedPadstackNode)
        {
            qualifiedPadstackNode.CheckName("qualifiedPadstack");
            PCBQualifiedPadstack qualifiedPadstack = new PCBQualifiedPadstack();

            qualifiedPadstack.Name = GetNodeValue(qualifiedPadstackNode);

            qualifiedPadstackNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("from", StringComparison.OrdinalIgnoreCase))
                {
                    qualifiedPadstack.From = GetNodeValueAsInt(child);
                }
                else if (child.NameIs("to", StringComparison.OrdinalIgnoreCase))
                {
                    qualifiedPadstack.To = GetNodeValueAsInt(child);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // A qualified padstack with a name but no 'to' child is rejected, as is one whose From
            // or To did not read as an integer into a non-null value.
            if (String.IsNullOrEmpty(qualifiedPadstack.Name) ||
                qualifiedPadstack.From == null || qualifiedPadstack.To == null)
            {
                LogWarning(string.Format("Cannot import qualified padstack because it has incorrect structure: {0}.", qualifiedPadstackNode));
                return null;
            }
            return qualifiedPadstack;
        }
        /// <summary>
        /// A stack needs a name and at least one accepted layer. Layers rejected by
        /// BuildTraceRuleLayer do not count, so a stack whose layers are all incomplete is rejected
        /// as well.
        /// </summary>
        private PCBTraceRuleStack BuildTraceRuleStack(EDIFNode traceRuleStackNode)
        {
            traceRuleStackNode.CheckName("traceRuleStack");
            PCBTraceRuleStack traceRuleStack = new PCBTraceRuleStack();
            traceRuleStack.Name = GetNodeValue(traceRuleStackNode);

            traceRuleStackNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
                {
                    PCBTraceRuleUnit traceRuleLayer = BuildTraceRuleLayer(child);
                    if (traceRuleLayer != null)
                    {
                        traceRuleStack.Items.Add(traceRuleLayer);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            if (String.IsNullOrEmpty(traceRuleStack.Name) ||
                !traceRuleStack.Items.Any())
            {
                LogWarning(string.Format("Cannot import trace rule stack because it has incorrect structure: {0}.", traceRuleStackNode));
                return null;
            }
            return traceRuleStack;
        }
        /// <summary>
        /// The layer number comes from the node's own value, and the width limits come from its
        /// children.
        /// </summary>
        private PCBTraceRuleUnit BuildTraceRuleLayer(EDIFNode layerNode)
        {
            layerNode.CheckName("layer");
            PCBTraceRuleUnit traceRuleUnit = new PCBTraceRuleUnit();

            traceRuleUnit.Layer = GetNodeValueAsInt(layerNode);

            layerNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    traceRuleUnit.Width = GetNodeValueAsCoord(child);
                }
                else if (child.NameIs("minWidth", StringComparison.OrdinalIgnoreCase))
                {
                    traceRuleUnit.MinWidth = GetNodeValueAsCoord(child);
                }
                else if (child.NameIs("minLandOverlap", StringComparison.OrdinalIgnoreCase))
                {
                    traceRuleUnit.MinLandOverlap = GetNodeValueAsCoord(child);
                }
                else if (child.NameIs("maxWireWidth", StringComparison.OrdinalIgnoreCase))
                {
                    traceRuleUnit.MaxWireWidth = GetNodeValueAsCoord(child);
                }
                else if (child.NameIs("minWireWidth", StringComparison.OrdinalIgnoreCase))
                {
                    traceRuleUnit.MinWireWidth = GetNodeValueAsCoord(child);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });
            // Layer, Width, MaxWireWidth and MinWireWidth are required. MinWidth and
            // MinLandOverlap may stay null without rejecting the layer.
            if (traceRuleUnit.Layer == null || traceRuleUnit.Width == null ||
                traceRuleUnit.MaxWireWidth == null || traceRuleUnit.MinWireWidth == null)
            {
                LogWarning(string.Format("Cannot import trace rule layer because it has incorrect structure: {0}.", layerNode));
                return null;
            }
            return traceRuleUnit;
        }

        /// <summary>
        /// Pairs two already-built net groups under a name, optionally with a design rule stack.
        /// </summary>
        private PCBNetGroupGroup BuildNetGroupGroup(EDIFNode netGroupGroupNode)
        {
            netGroupGroupNode.CheckName("netGroupGroup");
            PCBNetGroupGroup netGroupGroup = new PCBNetGroupGroup();

            netGroupGroup.Name = GetNodeValue(netGroupGroupNode);
            
            netGroupGroupNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("list", StringComparison.OrdinalIgnoreCase))
                {
                    // Reads values 1 and 2 of the list node as the two group names. Values past
                    // index 2 are ignored. Both names resolve against NetGroups as they stand now,
                    // so a netGroup defined later in the rule section is not found here and the
                    // pair is rejected below.
                    string netGroup1Name = GetNodeValue(child, 1);
                    netGroupGroup.NetGroup1 = DesignRulesDocument.NetGroups.FindByName(netGroup1Name);
                    string netGroup2Name = GetNodeValue(child, 2);
                    netGroupGroup.NetGroup2 = DesignRulesDocument.NetGroups.FindByName(netGroup2Name);
                }
                else if (child.NameIs("designRuleStack", StringComparison.OrdinalIgnoreCase))
                {
                    // A stack that does not resolve is not a reason to reject; only the name and
                    // the two groups are checked at the end.
                    string designRuleStackName = GetNodeValue(child, 1);
                    netGroupGroup.DesignRuleStack = DesignRulesDocument.DesignRuleStacks.FindByName(designRuleStackName);
                }
                else if (TryProcessNodeAsObjectProperty(child, netGroupGroup))
                {
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            if (String.IsNullOrEmpty(netGroupGroup.Name) ||
                netGroupGroup.NetGroup1 == null || netGroupGroup.NetGroup2 == null)
            {
                LogWarning(string.Format("Cannot import net group because it has incorrect structure: {0}.", netGroupGroupNode));
                return null;
            }

            return netGroupGroup;
        }
        /// <summary>
        /// Collects net names into a named group, optionally linked to a design rule stack built
        /// earlier in the section.
        /// </summary>
        private PCBNetGroup BuildNetGroup(EDIFNode netGroupNode)
        {
            netGroupNode.CheckName("netGroup");
            PCBNetGroup netGroup = new PCBNetGroup();

            netGroup.Name = GetNodeValue(netGroupNode);

            netGroupNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("list", StringComparison.OrdinalIgnoreCase))
                {
                    // Starts at 1, so value 0 of the list node is never added; for example,
                    // ValueCount 4 adds values 1, 2 and 3. Several list children append to the
                    // same List. Duplicates are not filtered, and names are stored as plain text.
                    for (int i = 1; i < child.ValueCount; i++)
                    {
                        string name = child.GetValue(i);
                        netGroup.List.Add(name);
                    }
                }
                else if (child.NameIs("designRuleStack", StringComparison.OrdinalIgnoreCase))
                {
                    string designRuleStackName = GetNodeValue(child, 1);
                    // As in BuildNetGroupGroup, an unresolved stack leaves the field as the lookup
                    // returned it and does not reject the group.
                    netGroup.DesignRuleStack = DesignRulesDocument.DesignRuleStacks.FindByName(designRuleStackName);
                }
                else if (TryProcessNodeAsObjectProperty(child, netGroup))
                {
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // A group is kept only if it has a name and at least one net name, gathered from any
            // of its list children.
            if (String.IsNullOrEmpty(netGroup.Name) ||
                !netGroup.List.Any())
            {
                LogWarning(string.Format("Cannot import net group because it has incorrect structure: {0}.", netGroupNode));
                return null;
            }

            return netGroup;
        }
        /// <summary>
        /// Groups clearance rules under a name. Stacks refer to units by this name later in the
        /// same rule section.
        /// </summary>
        private PCBDesignRuleUnit BuildDesignRuleUnit(EDIFNode designRuleUnitNode)
        {
            designRuleUnitNode.CheckName("designRuleUnit");

            PCBDesignRuleUnit designRuleUnit = new PCBDesignRuleUnit();
            designRuleUnit.Name = GetNodeValue(designRuleUnitNode);

            designRuleUnitNode.IterateChilds((node, child) =>
            {
                // These six names are the ones BuildClearance accepts and ParseClearanceRuleType
                // maps. A name added here must also be added in both places, or the clearance is
                // rejected as UNKNOWN.
                if (child.NameIn(
                    "clearance",
                    "sameNetClearance",
                    "innerCompClearance",
                    "innerNetClearance",
                    "padstackClearance",
                    "padstackSameNetClearance"))
                {
                    PCBRuleClearance designRuleClearance = BuildClearance(child);
                    if (designRuleClearance != null)
                    {
                        designRuleUnit.Items.Add(designRuleClearance);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // Clearances rejected by BuildClearance do not count, so a unit whose clearances all
            // fail the check is itself rejected.
            if (String.IsNullOrEmpty(designRuleUnit.Name) ||
                !designRuleUnit.Items.Any())
            {
                LogWarning(string.Format("Cannot import design rule unit because it has incorrect structure: {0}.", designRuleUnitNode));
                return null;
            }

            return designRuleUnit;
        }
        /// <summary>
        /// A stack is a named list of layer-to-unit pairs. The netGroup and netGroupGroup builders,
        /// and the default stack lookup, find stacks by this name.
        /// </summary>
        private PCBDesignRuleStack BuildDesignRuleStack(EDIFNode designRuleStackNode)
        {
            designRuleStackNode.CheckName("designRuleStack");

            PCBDesignRuleStack designRuleStack = new PCBDesignRuleStack();
            designRuleStack.Name = GetNodeValue(designRuleStackNode);

            designRuleStackNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
                {
                    PCBLayerUnitPair layerUnitPair = BuildLayerUnitPair(child);
                    if (layerUnitPair != null)
                    {
                        designRuleStack.Layers.Add(layerUnitPair);
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            if (String.IsNullOrEmpty(designRuleStack.Name) ||
                !designRuleStack.Layers.Any())
            {
                LogWarning(string.Format("Cannot import design rule stack because it has incorrect structure: {0}.", designRuleStackNode));
                return null;
            }

            return designRuleStack;
        }
        /// <summary>
        /// The unit name resolves against DesignRuleUnits at this point, so the designRuleUnit it
        /// names must appear earlier in the rule section. With several 'unit' children, the last
        /// one read wins.
        /// </summary>
        private PCBLayerUnitPair BuildLayerUnitPair(EDIFNode layerNode)
        {
            layerNode.CheckName("layer");

            PCBLayerUnitPair layerUnitPair = new PCBLayerUnitPair();
            layerUnitPair.LayerNumber = GetNodeValueAsInt(layerNode);

            layerNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("unit", StringComparison.OrdinalIgnoreCase))
                {
                    string designRuleUnitName = GetNodeValue(child);
                    PCBDesignRuleUnit designRuleUnit =
                        DesignRulesDocument.DesignRuleUnits.FindByName(designRuleUnitName);
                    layerUnitPair.DesignRuleUnit = designRuleUnit;
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // A missing layer number, a missing 'unit' child, or a unit name that did not resolve
            // rejects the pair. Its stack then counts only the remaining pairs.
            if (layerUnitPair.LayerNumber == null || layerUnitPair.DesignRuleUnit == null)
            {
                LogWarning(string.Format("Cannot import incorrect layer: {0}.", layerNode));
                return null;
            }

            return layerUnitPair;
        }

        /// <summary>
        /// Builds one clearance between exactly two parties, each an element kind or a padstack
        /// name. The value comes from the node itself, and the type comes from the node's own name.
        /// </summary>
        private PCBRuleClearance BuildClearance(EDIFNode clearanceNode)
        {
            clearanceNode.CheckName(
                    "clearance",
                    "sameNetClearance",
                    "innerCompClearance",
                    "innerNetClearance",
                    "padstackClearance",
                    "padstackSameNetClearance");

            PCBRuleClearance designRuleClearance = new PCBRuleClearance(GetNodeValueAsCoord(clearanceNode));
            designRuleClearance.Type = ParseClearanceRuleType(clearanceNode.Name);

            clearanceNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("element", StringComparison.OrdinalIgnoreCase))
                {
                    // ValueCount 2 carries one element at index 1, and ValueCount 3 carries two at
                    // indexes 1 and 2; index 0 is never read. Any other count is logged and adds
                    // nothing. Element strings that map to UNKNOWN are dropped silently here and
                    // show up only in the count check below.
                    switch (child.ValueCount)
                    {
                        case 2:
                            {
                                RuleElement elementValue = StrToRuleElement(GetNodeValue(child, 1));
                                if (elementValue != RuleElement.UNKNOWN)
                                {
                                    designRuleClearance.Elements.Add(elementValue);
                                }
                                break;
                            }
                        case 3:
                            {
                                RuleElement elementValue1 = StrToRuleElement(GetNodeValue(child, 1));
                                if (elementValue1 != RuleElement.UNKNOWN)
                                {
                                    designRuleClearance.Elements.Add(elementValue1);
                                }
                                RuleElement elementValue2 = StrToRuleElement(GetNodeValue(child, 2));
                                if (elementValue2 != RuleElement.UNKNOWN)
                                {
                                    designRuleClearance.Elements.Add(elementValue2);
                                }
                                break;
                            }
                        default:
                            LogWarning(string.Format("Unknown values count of {0}: {1}.", child, child.ValueCount));
                            break;
                    }

                }
                else if (child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
                {
                    // Each padstack child adds one name. A clearance may therefore pair two
                    // padstacks, a padstack and an element, or two elements.
                    string padstack = GetNodeValue(child);
                    designRuleClearance.Padstacks.Add(padstack);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
                NodeProcessed(child);
            });

            // Worked cases: one element child with two known values and no padstack gives 2 and
            // passes. An element child with one value plus one padstack gives 2 and passes. Two
            // padstacks plus any element gives 3 or more and fails. One known and one UNKNOWN
            // value gives 1 and fails.
            if (designRuleClearance.Value == null || designRuleClearance.Type == RuleType.UNKNOWN ||
                designRuleClearance.Elements.Count + designRuleClearance.Padstacks.Count != 2)
            {
                LogWarning(
                    string.Format("Cannot import clearance rule from {0} because it has incorrect format.",
                    clearanceNode));
                return null;
            }

            return designRuleClearance;
        }

        /// <summary>
        /// Maps the six accepted node names to RuleType through Utils.SameText. Any other name
        /// yields UNKNOWN, which BuildClearance then rejects.
        /// </summary>
        private RuleType ParseClearanceRuleType(string name)
        {
            if (Utils.SameText(name, "clearance"))
            {
                return RuleType.CLEARANCE;
            }
            else if (Utils.SameText(name, "sameNetClearance"))
            {
                return RuleType.SAME_NET_CLEARANCE;
            }
            else if (Utils.SameText(name, "innerCompClearance"))
            {
                return RuleType.INNER_COMP_CLEARANCE;
            }
            else if (Utils.SameText(name, "innerNetClearance"))
            {
                return RuleType.INNER_NET_CLEARANCE;
            }
            else if (Utils.SameText(name, "padstackClearance"))
            {
                return RuleType.PADSTACK_CLEARANCE;
            }
            else if (Utils.SameText(name, "padstackSameNetClearance"))
            {
                // padstackSameNetClearance maps to PADSTACK_SAME_NAME_CLEARANCE; later stages see
                // this enum value for that node name.
                return RuleType.PADSTACK_SAME_NAME_CLEARANCE;
            }
            else
            {
                return RuleType.UNKNOWN;
            }
        }
    }
}
