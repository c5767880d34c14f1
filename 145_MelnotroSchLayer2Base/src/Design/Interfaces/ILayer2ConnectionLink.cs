/*
 * A link object that resolves its junctions through a data provider the caller supplies.
 */
namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2ConnectionLink : ILayer2CoreObject
{
    IEnumerable<ILayer2Junction> GetLayer2Junctions(IDataProviderBase dataProvider);
}
