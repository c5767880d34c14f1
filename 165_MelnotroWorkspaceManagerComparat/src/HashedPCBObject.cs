/*
 * Extends HashedObject with the PCB parameters of an IHashedPCBObject, kept as name/value pairs.
 */
using System.Collections.Generic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    class HashedPCBObject : HashedObject
    {
        public IHashedPCBObject HashedPCBObjectIntf { get; private set; }
        public List<KeyValuePair<string, string>> PcbParameters { get; }

        public HashedPCBObject(IHashedPCBObject hashedPCBObject) : base(hashedPCBObject)
        {
            HashedPCBObjectIntf = hashedPCBObject;

            // Pairs are added in index order. A list is used rather than a dictionary, so repeated
            // names and their order are kept.
            PcbParameters = new List<KeyValuePair<string, string>>();
            int count = hashedPCBObject.PcbParameterCount();
            for( int i = 0; i < count; i++)
                PcbParameters.Add( new KeyValuePair<string, string>( hashedPCBObject.PcbParameterName(i), hashedPCBObject.PcbParameterValue(i)));
        }
    }
}
