/*
 * Keeps a fixed registry of compatibility entries that the static constructor builds once and two
 * query methods read. Populate calls the typed helpers, and each helper forwards to Add with a
 * factory. Add checks the GUID text, rejects a GUID already used by any entry, builds the object
 * and files it in the backward or forward list according to its CompatibilityType. The query
 * methods select backward entries, convert each to its pipe-delimited ToString form, join them
 * with "~~" and pass the result to FileVersionInfoUtils.Pack. Results per document type are
 * cached; predicate queries are recomputed on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using RT_PCB;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public static class FileVersionInfo
    {
        /// <summary>
        /// Filled only during Populate. Add picks one of these two lists from each entry's
        /// CompatibilityType, so an entry lands in exactly one of them.
        /// </summary>
        private static readonly List<CompatibilityData> ForwardCompatibility = new List<CompatibilityData>();
        private static readonly List<CompatibilityData> BackwardCompatibility = new List<CompatibilityData>();
        /// <summary>
        /// Every GUID registered so far, across both lists, so a value reused anywhere in Populate
        /// is rejected.
        /// </summary>
        private static readonly HashSet<Guid> Guids = new HashSet<Guid>();
        /// <summary>
        /// Packed strings per document type, filled by the first
        /// GetImplementedFileVersionInfo(documentType) call for that type. The cache stays valid
        /// because the lists are not changed after the static constructor.
        /// </summary>
        private static readonly Dictionary<FileVersionDocumentType, string> ImplementedFileVersionInfos = new Dictionary<FileVersionDocumentType, string>();

        /// <summary>
        /// Exposes only the forward entries; backward entries are reached through the
        /// GetImplementedFileVersionInfo overloads.
        /// </summary>
        public static IReadOnlyList<CompatibilityData> CompatibilityData => ForwardCompatibility;

        /// <summary>
        /// Runs Populate once, before the class is first used. An exception thrown by Add here
        /// reaches callers as a TypeInitializationException and leaves the class unusable.
        /// </summary>
        static FileVersionInfo()
        {
            Populate();
        }

        /// <summary>
        /// Entries keep Populate's registration order, so for SchDoc the four SchDoc entries are
        /// joined as "e1~~e2~~e3~~e4" before packing. A type with no backward entries joins to an
        /// empty string, which is still packed and cached.
        /// </summary>
        public static string GetImplementedFileVersionInfo(FileVersionDocumentType documentType)
        {
            if (ImplementedFileVersionInfos.TryGetValue(documentType, out var compatibility))
            {
                return compatibility;
            }
            string[] actualCompatibilities = BackwardCompatibility.Where(c => c.DocumentType == documentType).Select(c => c.ToString()).ToArray();
            compatibility = FileVersionInfoUtils.Pack(string.Join("~~", actualCompatibilities));
            ImplementedFileVersionInfos.Add(documentType, compatibility);
            return compatibility;
        }

        /// <summary>
        /// Uses the same selection, joining and packing as the document-type overload, but with a
        /// caller-chosen filter, so nothing is cached. The predicate runs once per backward entry
        /// on every call.
        /// </summary>
        public static string GetImplementedFileVersionInfo(Predicate<ICompatibilityData> compatibilityDataPredicate)
        {
            string[] actualCompatibilities = BackwardCompatibility.Where(c => compatibilityDataPredicate(c)).Select(c => c.ToString()).ToArray();
            return FileVersionInfoUtils.Pack(string.Join("~~", actualCompatibilities));
        }

        private static void AddCompatibilityData(string guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, string message)
        {
            Add(guid, compatibilityType, g => new CompatibilityData(g, documentType, minorVersion, releaseVersion, compatibilityType, message));
        }

        /// <summary>
        /// Supplies eRule_Constraints_AllRules as the rule kind. The registration that passes "DOC"
        /// binds to this overload because a string cannot convert to TRuleKind. Calls that pass a
        /// TRuleKind bind to the next overload and get an empty attribute list.
        /// </summary>
        private static void AddConstraintManagerRuleCompatibilityData(string guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, string message, params string[] unsupportedAttributes)
        {
            AddConstraintManagerRuleCompatibilityData(guid, documentType, minorVersion, releaseVersion, compatibilityType, message, TRuleKind.eRule_Constraints_AllRules, 
                unsupportedAttributes);
        }

        private static void AddConstraintManagerRuleCompatibilityData(string guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, string message, TRuleKind associatedRuleKind, params string[] unsupportedAttributes)
        {
            Add(guid, compatibilityType, g => new ConstraintManagerRuleCompatibilityData(g, documentType, minorVersion, releaseVersion, compatibilityType, message, 
                associatedRuleKind, unsupportedAttributes));
        }

        private static void AddConstraintManagerConstraintSetCompatibilityData(string guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, ConstraintManagerFeature feature, string message)
        {
            Add(guid, compatibilityType, g => new ConstraintManagerConstraintSetCompatibilityData(g, documentType, minorVersion, releaseVersion, compatibilityType, 
                feature, message));
        }

        private static void AddConstraintManagerDataCompatibilityData(string guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, ConstraintManagerDataType dataType, string message)
        {
            Add(guid, compatibilityType, g => new ConstraintManagerDataCompatibilityData(g, documentType, minorVersion, releaseVersion, compatibilityType, dataType, 
                message));
        }

        /// <summary>
        /// Registers two entries from one call: one under guid for the given document type, and one
        /// under backupGuid that is always SchLib. Both share the version, message and property,
        /// and both GUIDs must differ from each other and from every other entry.
        /// </summary>
        private static void AddHarnessCompatibilityData(string guid, string backupGuid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion,
            CompatibilityType compatibilityType, string message, HarnessProperty property)
        {
            Add(guid, compatibilityType, g => new HarnessCompatibilitydata(g, documentType, minorVersion, releaseVersion, compatibilityType, message, property));
            Add(backupGuid, compatibilityType, g => new HarnessCompatibilitydata(g, FileVersionDocumentType.SchLib, minorVersion, releaseVersion, compatibilityType, message, property));
        }

        /// <summary>
        /// Both checks run before the factory, so a rejected GUID creates no object and changes no
        /// list. The GUID is recorded before the factory call, so if the factory throws, the GUID
        /// still counts as used.
        /// </summary>
        private static void Add(string guid, CompatibilityType compatibilityType, Func<Guid, CompatibilityData> compatibilityTypeFactory)
        {
            if (!Guid.TryParse(guid, out var g))
            {
                throw new InvalidDataException("Invalid GUID format [" + guid + "]");
            }
            if (Guids.Contains(g))
            {
                throw new InvalidDataException("Compatibility with duplicated GUID value [" + guid + "]");
            }
            Guids.Add(g);
            var compatibilityData = compatibilityTypeFactory(g);
            (compatibilityType == CompatibilityType.BackwardCompatibility ? BackwardCompatibility : ForwardCompatibility).Add(compatibilityData);
        }

        /// <summary>
        /// Every entry here is registered as BackwardCompatibility. All of them are therefore
        /// visible to the GetImplementedFileVersionInfo overloads and none to CompatibilityData.
        /// </summary>
        private static void Populate()
        {
            AddCompatibilityData("{8EACD639-B9A5-4BA5-B569-98C751E249BC}", FileVersionDocumentType.SchDoc, 3, "21.9.0", CompatibilityType.BackwardCompatibility,
                "Internal Pull Up/Down resistor in components are not supported in this version.");
            AddCompatibilityData("{6D666AF1-A54D-421C-B54D-A686006B24A6}", FileVersionDocumentType.SchDoc, 1, "21.9.0", CompatibilityType.BackwardCompatibility,
                "Custom names for multifunctional pins are not supported in this version.");
            AddCompatibilityData("{89808370-8831-11EC-A8A3-0242AC120002}", FileVersionDocumentType.SchDoc, 4, "22.3.0", CompatibilityType.BackwardCompatibility,
                "Custom diff pair suffixes are not supported in this version.");
            AddCompatibilityData("{26D73E24-088F-4FD3-8CE4-ECC1C3E5F9DD}", FileVersionDocumentType.SchDoc, 11, "25.5.0", CompatibilityType.BackwardCompatibility,
                "Design Reuse 2.0 functionality-related objects (schematic blocks and reuse sheet symbols) are not supported in this version. If you save the schematic " + 
                "document in this older version, these objects will be removed.");
            AddConstraintManagerRuleCompatibilityData("{D5503A9B-D837-4840-8474-C249D04F9256}", FileVersionDocumentType.PcbDoc, 1, "24.6.0", CompatibilityType.BackwardCompatibility,
                "This project contains Routing Neck-Down design rules. These will be lost when opening the project in a version of Melnotro Designer that does not support this " + 
                "functionality.", TRuleKind.eRule_Routing_RoutingNeckWidth);
            AddConstraintManagerRuleCompatibilityData("{CFA1506D-E5C7-45B0-9A97-6B9B1A869173}", FileVersionDocumentType.PcbDoc, 2, "24.7.0", CompatibilityType.BackwardCompatibility,
                "This project contains Dynamic Phase Length Matching for Differential Pairs. These will be lost when opening the project in a version of Melnotro Designer that " + 
                "does not support this functionality.", TRuleKind.eRule_Routing_MatchedLengths_Differential);
            AddConstraintManagerRuleCompatibilityData("{F7957CA4-B252-4871-8738-D76BFA7EA1FF}", FileVersionDocumentType.PcbDoc, 3, "24.8.0", CompatibilityType.BackwardCompatibility,
                "This project contains rules using custom layer stacks. These will be lost when opening the project in a version of Melnotro Designer that does not support this " + 
                "functionality.", "DOC");
            AddConstraintManagerConstraintSetCompatibilityData("{89CA813D-6BC5-49DA-A3FC-4DB650E6A557}", FileVersionDocumentType.PcbDoc, 4, "24.9.0", CompatibilityType.BackwardCompatibility, 
                ConstraintManagerFeature.CustomLayerStack, "This project contains Constraint Sets defined for custom layer stacks. These will be reverted to the default stack " + 
                "when opening the project in a version of Melnotro Designer that does not support this functionality.");
            AddConstraintManagerConstraintSetCompatibilityData("{054827B5-F489-4512-9004-58522F0E7295}", FileVersionDocumentType.PcbDoc, 5, "25.2.0", CompatibilityType.BackwardCompatibility, 
                ConstraintManagerFeature.Constraints, 
                "This project contains Groups definitions for Constraint Manager. These will be lost " + 
                    "when opening the project in a version of Melnotro Designer that does not support this functionality.");
            AddConstraintManagerDataCompatibilityData("{E189E5DC-5E4E-49F6-8984-4B7A8ED61275}", FileVersionDocumentType.PcbDoc, 6, "25.5.0", CompatibilityType.BackwardCompatibility, 
                ConstraintManagerDataType.XNetDiffPair, "CAUTION: The Constraint Manager contains differential pairs created from xNets, which are not supported in this " + 
                "version. These will be presented as regular diff pairs when opening the Constraint Manager in this version. If you save the Constraint Manager in this older " + 
                "version, the enhanced xNet diff pair data will be lost.");
            // This one call adds two entries; the second is for SchLib under the second GUID.
            AddHarnessCompatibilityData("{6D178168-67BF-416D-8682-2C8A6E81B261}", "{5AF7F845-0324-4D17-A403-3F6097950E00}", FileVersionDocumentType.ProjDoc, 13, "25.5.0", CompatibilityType.BackwardCompatibility,
                "CAUTION: This document contains harness covering length data, which is not supported in this version. If you save the document in this older version, this data " + 
                "will be lost.", HarnessProperty.CoveringLengthMetricDefinition);
        }
    }
}
