/*
 * Bundles a data model object, its net, a pin as a net item, and a schematic container into one
 * value.
 */
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Eco
{
    public struct DMObjectInfo
    {
        public IDMObject DMObject;
        public INet Net;
        public INetItem Pin;
        public IBasicContainer SCHObject;
    }
}
