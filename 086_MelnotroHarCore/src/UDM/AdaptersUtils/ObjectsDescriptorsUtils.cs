/*
 * Static helpers that build readable descriptor strings for harness objects. Most add a fixed kind
 * word in front of a designator or name, for example "Cable W1". The part, component and net-item
 * helpers trim or merge designators so the same value is not repeated.
 */
#region Using directives.

using System;

using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Utils;

#endregion

namespace Melnotro.Har.Core.UDM.AdaptersUtils
{
    public static class ObjectsDescriptorsUtils
    {
        /// <summary>
        /// Example: name "Length", value "10", id "A7" gives "Length=10 UniqueID:A7".
        /// </summary>
        public static string GetParameterDescriptor(string name, string value, string uniqueId)
        {
            return $"{name}={value} UniqueID:{uniqueId}";
        }

        public static string GetNetItemDescriptor(string id, string objectKindString)
        {
            id = id ?? string.Empty;

            // Everything from the first colon on is dropped and the rest is trimmed. Kind "Pin"
            // with id "3 : x" gives "Pin 3". An id of ":x", null or "" gives just the kind.
            // Without a colon the id is not trimmed.
            int id0Colon = id.IndexOf(':');
            if (id0Colon != -1)
                id = id.Substring(0, id0Colon).Trim();

            if (id.Length == 0)
            {
                return objectKindString;
            }

            return objectKindString + " " + id;
        }

        public static string GetNetDescriptor(string fullNetName)
        {
            return "Wire " + fullNetName;
        }

        public static string GetCableDescriptor(string logicalDesignator)
        {
            return "Cable " + logicalDesignator;
        }

        public static string GetShieldDescriptor(string logicalDesignator)
        {
            return "Shield " + logicalDesignator;
        }

        public static string GetTwistDescriptor(string logicalDesignator)
        {
            return "Twist " + logicalDesignator;
        }

        public static string GetBundleDescriptor(string fullNetName)
        {
            return "Bundle " + fullNetName;
        }

        public static string GetCoveringDescriptor(string logicalDesignator)
        {
            return "Covering " + logicalDesignator;
        }

        public static string GetNoConnectDescriptor(string designator)
        {
            return "No Connect " + designator;
        }

        public static string GetConnectionPointDescriptor(string logicalDesignator)
        {
            return "Connection Point " + logicalDesignator;
        }

        /// <summary>
        /// Compared to the logical designator ignoring case. Full "P1" with logical "p1" gives
        /// "P1", full "P1.A" with logical "J1" gives "P1.A (J1)", and a null or empty full
        /// designator gives the logical one.
        /// </summary>
        public static string GetPartDescriptor(string fullPhysicalDesignator, string logicalDesignator)
        {
            fullPhysicalDesignator = fullPhysicalDesignator ?? string.Empty;

            if (fullPhysicalDesignator.Equals(logicalDesignator, StringComparison.OrdinalIgnoreCase))
                return fullPhysicalDesignator;

            if (!string.IsNullOrEmpty(fullPhysicalDesignator))
                return fullPhysicalDesignator + " (" + logicalDesignator + ")";

            return logicalDesignator;
        }

        /// <summary>
        /// The leading word comes from the workspace pin object-kind name. Part "J1", id "3",
        /// inferred gives that word followed by " J1-3 (Inferred)".
        /// </summary>
        public static string GetPinDescriptor(bool isInferredObject, string physicalPartDesignator, string id)
        {
            // PIN {physicalPartDesignator}-{id} [(Inferred)]

            var pinDesignator = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(RT_Workspace.TWorkspaceObjectId.eIdPin);
            var suffixInferred = isInferredObject ? " (Inferred)" : string.Empty;
            return $"{pinDesignator} {physicalPartDesignator}{'-'}{id}{suffixInferred}";
        }

        /// <summary>
        /// Example: instance "Left" and file "H.SchDoc" give "Left (H.SchDoc)". An empty instance
        /// gives just the file name.
        /// </summary>
        public static string GetDocumentDescriptor(string physicalInstanceName, string fileName)
        {
            if (!string.IsNullOrEmpty(physicalInstanceName))
                return physicalInstanceName + " (" + fileName + ")";

            return fileName;
        }

        /// <summary>
        /// Part type "R" with physical "R1" and logical "r1" gives "Component R1 R". Empty part
        /// type, physical "U1", logical "A1" and full logical "Top.A1" give "Component U1
        /// (Top.A1)". The check uses the short logical designator, but the output shows the full
        /// one.
        /// </summary>
        public static string GetComponentDescriptor(string partType,
            string physicalDesignator, string fullPhysicalDesignator,
            string logicalDesignator, string fullLogicalDesignator)
        {
            partType = partType ?? string.Empty;
            // The part type is kept, with a leading space, only if it is non-empty and differs
            // from both physical designators, ignoring case. Otherwise it is dropped.
            if (partType.Length != 0 && !(
                partType.Equals(fullPhysicalDesignator, StringComparison.OrdinalIgnoreCase) ||
                partType.Equals(physicalDesignator, StringComparison.OrdinalIgnoreCase)))
            {
                partType = " " + partType;
            }
            else
                partType = string.Empty;

            // Cases when physical designator is equal to logical designator
            physicalDesignator = physicalDesignator ?? string.Empty;
            if (physicalDesignator.Equals(logicalDesignator, StringComparison.OrdinalIgnoreCase))
            {
                return "Component " + physicalDesignator + partType;
            }

            return $"Component {physicalDesignator} ({fullLogicalDesignator}){partType}";
        }
    }
}
