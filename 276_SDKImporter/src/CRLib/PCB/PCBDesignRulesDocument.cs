/*
 * Holds the settings of one design-rules file: layer count, footprint specs, pattern widths,
 * clearance rule lists, rule units and stacks, net groups, trace rule stacks and qualified
 * padstacks. The constructor creates every collection empty, and each has a private setter.
 * Readers fill them in place, and consumers never see null. CanImport returns false here, unlike
 * the board and the footprint library. A board accepts one such document through its DesignRules
 * setter, which merges this document's log section into the board's report.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using SDKImporter.Common;
    using SDKImporter.Zuken;
    using SDKImporter.Zuken.CR5000;

    internal class PCBDesignRulesDocument : PCBDocument
    {
        /// <summary>
        /// [OPTIONAL]
        /// Comment is described following an asterisk (*)
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public int? NumberOfConductorLayer { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// List of footprint(common) specification used by multiple packages 
        ///	can be defined with the Footprint spec attribute.
        /// </summary>
        public List<string> FootprintSpecList { get; private set;}

        public string DesignRuleName { get; set; }

        public PrimitiveSize BoardPrimitiveSize { get; set; }

        public string PlacementLayer { get; set; }

        public PatterWidthType PatterWidthType { get; set; }

        public PCBPatternWidthList PatternWidth { get; private set; }

        public PCBCompDRCGroupClearanceList CompDRCGroupClearanceRules { get; private set; }

        public PCBRuleClearanceList MarkingRules { get; private set; }

        public PCBRuleClearanceList TestRules { get; private set; }

        public PCBRuleClearanceList HoleRules { get; private set; }

        public PCBRuleClearanceList BuildupViaRules { get; private set; }

        public PCBDesignRuleUnitList DesignRuleUnits { get; private set; }

        public PCBDesignRuleStackList DesignRuleStacks { get; private set; }

        public PCBNetGroupList NetGroups { get; private set; }

        public PCBNetGroupGroupList NetGroupGroups { get; private set; }

        public PCBTraceRuleStackList TraceRuleStacks { get; private set; }

        /// <summary>
        /// The default stacks are set separately; nothing here checks that they are members of
        /// DesignRuleStacks or TraceRuleStacks.
        /// </summary>
        public PCBDesignRuleStack DefaultDesignRuleStack { get; set; }

        public PCBTraceRuleStack DefaultTraceRuleStack { get; set; }

        /// <summary>
        /// Holds only a padstack name; it is not resolved to a padstack object here.
        /// </summary>
        public string DefaultPadstack { get; set; }

        public PCBQualifiedPadstackList QualifiedPadstacks { get; private set; }

        public PCBRuleClearanceList SolderResistRules { get; private set; }

        public PCBDesignRulesDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
            // Every collection is created here, so an empty rules file still yields empty,
            // non-null lists.
            FootprintSpecList = new List<string>();
            PatternWidth = new PCBPatternWidthList();
            CompDRCGroupClearanceRules = new PCBCompDRCGroupClearanceList();
            MarkingRules = new PCBRuleClearanceList();
            TestRules = new PCBRuleClearanceList();
            HoleRules = new PCBRuleClearanceList();
            BuildupViaRules = new PCBRuleClearanceList();
            DesignRuleUnits = new PCBDesignRuleUnitList();
            DesignRuleStacks = new PCBDesignRuleStackList();
            NetGroups = new PCBNetGroupList();
            NetGroupGroups = new PCBNetGroupGroupList();
            TraceRuleStacks = new PCBTraceRuleStackList();
            QualifiedPadstacks = new PCBQualifiedPadstackList();
            SolderResistRules = new PCBRuleClearanceList();
        }

        public override bool CanImport() => false;
    }
}
