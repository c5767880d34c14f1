/*
 * Wraps a net-class object for the workspace data-model interfaces, taking all of its behaviour
 * from LogicalClassAdapter through a pass-through constructor.
 */
using System.IO.Compression;
using System.Xml.Serialization;
using Melnotro.DotNetSupport;
using RT_Workspace;
using Rt_Util;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetClassAdapter : LogicalClassAdapter, RT_Workspace.INetClass, RT_Workspace.IObjectClass, RT_Workspace.IDMObject
    {
        public NetClassAdapter(AbstractObject aAdaptedObject) 
            : base(aAdaptedObject) {
        }
    }
}
