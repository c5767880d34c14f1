/*
 * Finds parts and connection links by physical name; each lookup can yield many results.
 */
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.Interfaces;

public interface IGetObjectsByPhysicalName
{
    IEnumerable<Part> GetPartsByPhysicalName(string physicalName);
    IEnumerable<ConnectionLink> GetConnectionLinksByPhysicalName(string physicalName);
}
