/*
 * Shared constants: a module name, file-extension filters per editor kind, domain and
 * collaboration identifiers, domain groupings and parameter keys. Most members are compile-time
 * constants. The filter lists and domain groupings are static read-only properties that are built
 * once, when the class initializes.
 */
using System.Collections.Generic;
using DXP;

namespace Melnotro.CollaborationPanel.Common
{
    public class Constants
    {
        public const string ServerModuleName = "Collaboration";
        /// <summary>
        /// Extensions keep their leading dot, and .PrjPcb is in both the schematic and PCB filters,
        /// so a project file matches either one.
        /// </summary>
        public static IEnumerable<string> SchFileFilters { get; } = new string[] { ".schdoc", ".PrjPcb" };
        /// <summary>
        /// The PCB extension is asked of the host client while the static initializers run, so
        /// GlobalVars.Client must be ready before any static property here is first read. An
        /// exception thrown here would surface as a TypeInitializationException on every later
        /// access.
        /// </summary>
        public static IEnumerable<string> PcbFileFilters { get; } = new string[] { GlobalVars.Client.GetDefaultExtensionForDocumentKind(GlobalVars.Client.ProductInfo().GetPCBDocumentKind()),  ".PrjPcb" };
        /// <summary>
        /// These identifiers are kept as strings. EcadDomains and EcadMcadDomains reuse them, so
        /// editing one value also changes those groupings.
        /// </summary>
        public const string DomainSch = "5FA11B7F-245A-4570-8C32-421358927FD3";
        public const string DomainPcb = "7D7C039B-205B-4271-8FF5-312D955E0514";
        public const string DomainHarness = "7538ABC0-6AA8-4513-BEC6-0044B7A03325";
        public const string DomainMcad = "5D4AF86D-CE38-4446-ABFD-FB2F8166B9C2";
        public const string DomainMbsSch = "0F35609F-1418-45B5-A194-B9721B90516F";
        public const string DomainMbaPcb = "2CE7B757-2BCF-4382-A2A0-FA8BFE982214";
        public const string CollaborationSchPcb = "467BDDA3-8154-4896-AB13-60501D0A9311";
        public const string CollaborationPcbMcad = "D114E025-8489-4E49-BD7A-F6339A9CD8D6";
        public static IEnumerable<string> MbSchFileFilters { get; } = new string[] { ".MBSdoc", ".PrjMBD" };
        public static IEnumerable<string> MbPcbFileFilters { get; } = new string[] { ".MBADoc", ".PrjMBD" };
        /// <summary>
        /// EcadMcadDomains is EcadDomains plus the Mcad domain.
        /// </summary>
        public static IEnumerable<string> EcadDomains { get; } = new string[] { DomainPcb, DomainMbaPcb };
        public static IEnumerable<string> EcadMcadDomains { get; } = new string[] { DomainPcb, DomainMbaPcb, DomainMcad };
        /// <summary>
        /// Dot-separated key names, held as plain string constants.
        /// </summary>
        public const string ParameterMessageVcsRevision = "Project.Vcs.Revision";
        public const string ParameterMessageProjectReference = "Project.Reference";
        public const string ParameterMessageProjectReferenceVcsRevision = "Project.Reference.Vcs.Revision";
    }
}
