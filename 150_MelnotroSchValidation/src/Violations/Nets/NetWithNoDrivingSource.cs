using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Base.Utils;
using RT_Workspace;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Extensions;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    /// <summary>
    /// Reports a net with no driving source. The affected objects are at most one connection link
    /// followed by all pins of the signal.
    /// </summary>
    public class NetWithNoDrivingSource : SchViolation
    {
        private readonly string signalFullName;
        private readonly string documentPath;
        private readonly List<CoreObject> affectedObjects = [];

        public NetWithNoDrivingSource(TErrorKind errorKind, SignalInfo signalInfo, Core.Interfaces.ISchematicsCollection schematics) :
                base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            signalFullName = signalInfo.FullNameInfo.FullName;
            documentPath = UDMUtils.DetermineDocumentPathFromSignal(signalInfo);
            foreach (ObjectInfo signalObject in signalInfo.Objects)
            {
                // Only the first link whose schematic is found and which has a non-empty
                // connection is kept. The break stops after it.
                if (signalObject.Value is ConnectionLink connectionLink &&
                    schematics.TryGet(connectionLink.GetSchematicId(), out SchematicData schematicData) &&
                    !connectionLink.ContainsOnlyEmptyConnections(schematicData.CoreObjectProvider))
                {
                    // A connection link containing only empty connections does not affect anything
                    affectedObjects.Add(connectionLink);
                    break;
                }
            }
            affectedObjects.AddRange(signalInfo.GetAllPins().Values());
        }

        public override string Description()
        {
            // The link, if present, is always first, so skipping one item leaves only the pins for
            // the message. These are then sorted alphanumerically by descriptor.
            IEnumerable<CoreObject> objectsWithoutConnectionLink = affectedObjects.Count > 0 && affectedObjects[0] is ConnectionLink ? affectedObjects.Skip(1) : affectedObjects;
            string affectedObjectsString = string.Join(", ", objectsWithoutConnectionLink
                .Select(affectedObject => ObjectsDescriptorsUtils.GetObjectDescriptor(
                    affectedObject, false, null, string.Empty)).OrderBy(descriptor => descriptor, AlphaNumericComparatorFast.Instance));
            return $"Net {this.signalFullName} has no driving source ({affectedObjectsString})";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return documentPath;
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => affectedObjects;

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => signalFullName;
    }
}
