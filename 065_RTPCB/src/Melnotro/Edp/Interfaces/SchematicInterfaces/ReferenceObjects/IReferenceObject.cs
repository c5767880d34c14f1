/*
 * Refers to an object by its SchHandle string and ReferenceObjectType. DmObject resolves it to an
 * IDMObject for whichever IProject is passed in.
 */
using RT_Workspace;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects
{
    public interface IReferenceObject
    {
        string SchHandle { get; }

        ReferenceObjectType ObjectType { get; }

        IDMObject DmObject(IProject project);
    }
}
