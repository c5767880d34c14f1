/*
 * Lists the parts and nets of a schematic project's flattened document as reference objects for
 * the caching base class. A missing flattened document gives an empty list for any type.
 */
using Melnotro.Sch.Interfaces.Design;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference
{
    public class SchReferenceObjectManager : ReferenceObjectManagerBase
    {
        public SchReferenceObjectManager(IDDMProjectBaseExt ddmProject) : base(ddmProject)
        {
            AvailableObjectTypes = new[]
            {
                ReferenceObjectType.SchematicPart,
                ReferenceObjectType.SchematicNet,
            };
        }

        protected override IList<ReferenceObject> InitCacheForObjectTypeInt(ReferenceObjectType referenceObjectType)
        {
            var flatDocument = ((IDDMProjectBase) DDMProject).GetDocumentFlattened();
            if (flatDocument == null)
            {
                // The base class caches this empty result until the next compile of the project.
                return new List<ReferenceObject>();
            }

            switch (referenceObjectType)
            {
                case ReferenceObjectType.SchematicNet:
                    // Only nets that are IDDMNet and have a non-empty wire handle are kept. Other
                    // nets map to null or empty and are dropped before Distinct.
                    var objectsNets = ListUtils.GetObjects<INet>(flatDocument.DM_NetCount(),
                            flatDocument.DM_Nets)
                        .Select(net => (net as IDDMNet)?.WireSchHandle())
                        .Where(schHandle => !string.IsNullOrEmpty(schHandle))
                        .Distinct()
                        .Select(schHandle => new ReferenceObject(referenceObjectType, schHandle));

                    return objectsNets.ToList();
                case ReferenceObjectType.SchematicPart:
                    // Part handles come straight from each component's sub-parts and, unlike net
                    // handles, are not filtered for empty values before Distinct.
                    var objectsParts = ListUtils.GetObjects<IComponent>(flatDocument.DM_ComponentCount(),
                            flatDocument.DM_Components).SelectMany(component =>
                            ListUtils.GetObjects<IPart>(component.DM_SubPartCount(), component.DM_SubParts))
                        .Select(part => part.DM_SchHandle())
                        .Distinct()
                        .Select(schHandle => new ReferenceObject(referenceObjectType, schHandle));

                    return objectsParts.ToList();

                default:
                    return new List<ReferenceObject>();
            }
        }
    }
}
