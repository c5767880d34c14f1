/*
 * Reports a net that holds several objects sharing one connection code. That code is passed to the
 * base as both codes and is looked up in Consts to name the object kind in the message. The
 * constructor pairs each object with its descriptor and sorts the pairs. The sorted order then
 * drives the listed names, the affected objects and the choice of document path.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class MultipleSameConnectionCodeOnNet : SchViolation
    {
        private readonly List<(string nameString, CoreObject coreObject)> coreObjects;
        private readonly string netName;

        public MultipleSameConnectionCodeOnNet(
            IReadOnlyList<CoreObject> coreObjects,
            string netName,
            TConnectionCode connectionCode)
            : base(TErrorKind.eMultipleNetNames, connectionCode, connectionCode)
        {
            this.coreObjects = CreateSortedCoreObjects(coreObjects);
            this.netName = netName;
        }

        private static List<(string, CoreObject)> CreateSortedCoreObjects(
            IReadOnlyList<CoreObject> coreObjects)
        {
            int objectsCount = coreObjects.Count;
            // Presized to the input count, since exactly one pair is added per object.
            List<(string, CoreObject)> sortedCoreObjects = new(objectsCount);
            for (int i = 0; i < objectsCount; i++)
            {
                CoreObject coreObject = coreObjects[i];
                sortedCoreObjects.Add((ObjectsDescriptorsUtils.GetObjectDescriptor(
                    coreObject, false, null, string.Empty), coreObject));
            }
            // This order decides the order of the names in Description and which object supplies
            // DocumentPath.
            sortedCoreObjects.Sort(CoreObjectsComparer.Instance);
            return sortedCoreObjects;
        }

        public override string Description()
        {
            // Code1 holds the connectionCode given to the constructor and is used as an index into
            // the string table.
            string connectionCodeString = Consts.cConnectionCodeStrings[Code1];
            string multipleValuesString = GetMultipleValuesString(coreObjects.Select(obj => obj.nameString), ViolationBase.CommaSeparator);
            return $"Net {netName} contains multiple {connectionCodeString}s ({multipleValuesString}).";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            // Takes the path from the first sorted object; First throws on an empty list, so at
            // least one object is needed.
            return coreObjects.First().coreObject.GetSchematicFilePath();
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => coreObjects.Select(obj => obj.coreObject);

        /// <summary>
        /// The sort key is the net name alone, so violations on the same net keep no further
        /// ordering.
        /// </summary>
        protected override string OrderByValue => netName;
    }
}
