/*
 * Lists the available ReferenceObjectType values, enumerates the references of one type, and
 * converts references to and from JSON strings. JumpToObject takes the JSON form rather than an
 * object, so the string from GetJsonByReferenceObject is what to pass.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects
{
    public interface IReferenceObjectManager
    {
        ReferenceObjectType[] AvailableObjectTypes { get; }

        IEnumerable<IReferenceObject> GetReferenceObject(ReferenceObjectType referenceObjectType);

        IReferenceObject GetReferenceObjectByJson(string json);

        string GetJsonByReferenceObject(IReferenceObject referenceObject);

        void JumpToObject(string json);
    }
}
