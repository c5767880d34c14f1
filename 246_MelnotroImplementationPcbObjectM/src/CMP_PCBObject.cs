using Melnotro.Dxp.Interfaces;
using RT_Comparison.Interfaces;
using Melnotro.Edp.Interfaces;
using Newtonsoft.Json;

namespace Melnotro.Implementation.PcbObjectModel;
/// <summary>
/// Base class for all objects from PCB document object model
/// </summary>
internal class CMP_PCBObject : CMP_Object, ICMP_PCBObject
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="id">Id</param>
    public CMP_PCBObject(ulong id)
    {
        // An explicit id is kept as given, even if it repeats one already in use.
        this.Id = id;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public CMP_PCBObject()
    {
        // The parameterless constructor takes the next value from GlobalId, so each such object
        // gets its own id.
        Id = GlobalId.GetNext();
    }
    /// <summary>
    /// Id
    /// </summary>
    [JsonIgnore]
    public ulong Id { get; }

    #region IPCBObject Members
    #region IAPIPCBObjectIdentity Members
    /// <summary>
    /// Returns ID of the object
    /// </summary>
    /// <returns>ID</returns>
    public ulong GetId()
    {
        return Id;
    }
    #endregion
    #endregion //IPCBObject Members
    public override string ObjectKind { get; } = "PCBObject";

}
