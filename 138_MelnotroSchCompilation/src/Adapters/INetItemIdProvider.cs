/*
 * Produces a string identifier for a given BaseObjectInfo object description.
 */
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;

public interface INetItemIdProvider
{
    string GetId(BaseObjectInfo objectInfo);
}
