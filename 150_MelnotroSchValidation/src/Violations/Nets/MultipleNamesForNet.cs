/*
 * Reports a net that carries more than one name, with the naming objects sorted by their
 * descriptor text so that the message and the sort key stay the same whatever order the caller
 * supplied them in. The constructor sorts the objects first, then builds the description from that
 * sorted list, then derives the sort key from the net name, the ordered connection point locations
 * and that description. AffectedObjects yields the connection link first, when there is one, then
 * each distinct naming object once.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Base.Extensions;
using RT_Workspace;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    /// <summary>
    /// Custom violation to support detection of more than 1 net names applied to the same net.
    /// </summary>
    public class MultipleNamesForNet : SchViolation
    {
        private readonly string netName;
        private readonly List<(ObjectInfo, string)> namingObjects;
        private readonly ConnectionLink connectionLink;
        private readonly string documentPath;
        private readonly string namingObjectsDescription;

        public MultipleNamesForNet(
            TErrorKind errorKind,
            string netName,
            IEnumerable<(ObjectInfo, string)> namingObjects,
            ConnectionLink connectionLink,
            string documentPath)
            : base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.netName = netName;
            // Sorting must come before GetNamingObjectsDescription, which relies on equal
            // descriptors sitting next to each other so that it can collapse them into counts.
            this.namingObjects = CreateSortedNamingObjects(namingObjects);
            this.connectionLink = connectionLink;
            this.documentPath = documentPath;
            this.namingObjectsDescription = GetNamingObjectsDescription();
            // When connectionLink is null the location part is the literal "(null)". Otherwise the
            // locations are sorted before joining, so the key does not depend on the order of the
            // connection points.
            this.OrderByValue = netName + string.Join(string.Empty, connectionLink?.GetConnectionPoints().Select(cp => cp.Location).OrderBy(l => l).Select(l => l.ToString()) ?? "(null)".ToSingleItemSequence()) + namingObjectsDescription;
        }

        private static List<(ObjectInfo, string)> CreateSortedNamingObjects(IEnumerable<(ObjectInfo, string)> namingObjects)
        {
            // Copies the input into a new list, so the sort below works on this instance's own
            // list and not on the caller's sequence.
            List<(ObjectInfo, string)> sortedNamingObjects = [.. namingObjects];
            sortedNamingObjects.Sort((obj1, obj2) => AlphaNumericComparatorFast.CompareStr(
                ObjectsDescriptorsUtils.GetObjectDescriptor(obj1.Item1, obj1.Item2),
                ObjectsDescriptorsUtils.GetObjectDescriptor(obj2.Item1, obj2.Item2)));
            return sortedNamingObjects;
        }

        public override string Description()
        {
            return $"Nets {netName} has multiple names ({namingObjectsDescription})";
        }

        public override string DocumentPath()
        {
            return documentPath;
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                if (connectionLink != null)
                {
                    yield return connectionLink;
                }
                // The same object can appear several times with different purposes; the set of ids
                // makes each one be yielded only once, at its first position in sorted order.
                HashSet<Layer2Id> returnedObjectsIds = [];
                // Each naming object's Value is cast to CoreObject by the foreach, so every Value
                // is expected to be one.
                foreach (CoreObject coreObject in namingObjects.Select(obj => obj.Item1.Value))
                {
                    if (returnedObjectsIds.Add(coreObject.Id))
                    {
                        yield return coreObject;
                    }
                }
            }
        }

        private string GetNamingObjectsDescription()
        {
            // On an empty list FirstOrDefault returns the default tuple, whose Item1 is null, so
            // the description becomes empty.
            var firstValue = namingObjects.FirstOrDefault();
            if (firstValue.Item1 == null)
            {
                return string.Empty;
            }
            System.Text.StringBuilder sb = new();
            string firstValueString = ObjectsDescriptorsUtils.GetObjectDescriptor(firstValue.Item1, firstValue.Item2);
            sb.Append(firstValueString);
            string previousValueString = firstValueString;
            int occurrences = 1;
            // Runs of equal descriptors, compared ignoring case, collapse into one entry with a
            // count. For example, descriptors A, A, B give "A" and then a second A, which raises
            // occurrences to 2. B then differs, so " (2)" is appended, the count resets, and ", B"
            // is added, giving "A (2), B".
            for(int i = 1; i < namingObjects.Count; ++i)
            {
                (ObjectInfo namingObject, string namingObjectPurpose) = namingObjects[i];
                string currentValueString = ObjectsDescriptorsUtils.GetObjectDescriptor(namingObject, namingObjectPurpose);
                if (currentValueString.Equals(previousValueString, System.StringComparison.OrdinalIgnoreCase))
                {
                    occurrences++;
                }
                else
                {
                    if (occurrences != 1)
                    {
                        sb.Append($" ({occurrences})");
                        occurrences = 1;
                    }
                    sb.Append($", {currentValueString}");
                }
                previousValueString = currentValueString;
            }
            // Flushes the count of the final run, which the loop never reaches; A, B, B gives "A,
            // B (2)".
            if (occurrences != 1)
            {
                sb.Append($" ({occurrences})");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Set once in the constructor, after the description has been built.
        /// </summary>
        protected override string OrderByValue { get; }
    }
}
