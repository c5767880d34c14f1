/*
 * Pairs a reference object type with its handle string and resolves the live design object from
 * them on demand.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference
{
    public class ReferenceObject : IReferenceObject
    {
        public ReferenceObject(ReferenceObjectType referenceObjectType, string schHandle)
        {
            ObjectType = referenceObjectType;
            SchHandle = schHandle;
        }

        public ReferenceObjectType ObjectType { get; }
        public string SchHandle { get; }

        /// <summary>
        /// The object is looked up through TextObjectParser on each call, with nothing cached; the
        /// as cast gives null when the result is not an IDMObject.
        /// </summary>
        public IDMObject DmObject(IProject project)
        {
            return TextObjectParser.GetObjectByType(ObjectType, SchHandle, project) as IDMObject;
        }
    }
}
