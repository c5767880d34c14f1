/*
 * Reports a single net object that is left unconnected, optionally naming the project variant it
 * was found in. The given connection code goes to the base as the first code only, and the second
 * is always CC_NoReport. The location is formatted with the object's schematic display system.
 */
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Core.Design;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class UnconnectedNetItem : SchViolation
    {
        private readonly CoreObject coreObject;
        private readonly ProjectVariant projectVariant;

        public UnconnectedNetItem(CoreObject coreObject, ProjectVariant projectVariant, TConnectionCode connectionCode) :
                base(TErrorKind.eCUnconnectedNetObj, connectionCode, TConnectionCode.CC_NoReport)
        {
            this.coreObject = coreObject;
            this.projectVariant = projectVariant;
        }

        public override string Description()
        {
            var system = coreObject.GetSchematicDisplaySystem();
            // Only objects that implement IConnectionItem have a location here; for any other
            // object the message ends with "at " followed by nothing.
            string locationString = coreObject is IConnectionItem connectionItem ? GetLocationInCorrectForm(connectionItem.Location, system) : string.Empty;
            // A null variant leaves the clause out; otherwise it adds, for example, in variant
            // "Assembly A".
            string projectVariantString = projectVariant != null ? " in variant \"" + projectVariant.Description + "\"" :
                string.Empty;

            return $"Unconnected {ObjectsDescriptorsUtils.GetObjectDescriptor(coreObject, false, null, string.Empty)}{projectVariantString} at {locationString}";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath() => coreObject.GetSchematicFilePath();

        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return coreObject;
            }
        }

        /// <summary>
        /// Sorting uses the object's unique id, which keeps the order stable between objects of the
        /// same kind.
        /// </summary>
        protected override string OrderByValue => coreObject.GetUniqueId();
    }
}
