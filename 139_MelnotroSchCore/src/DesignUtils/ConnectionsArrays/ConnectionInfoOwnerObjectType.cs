/*
 * Owner kind of connection info: connection or pin base, with eUnknown as zero.
 */
namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays;

public enum ConnectionInfoOwnerObjectType
{
    eUnknown,
    eConnection,
    ePinBase
}
