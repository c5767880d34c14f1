namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

/// <summary>
/// Where the router and its obstacles read the second layer's objects from.
/// </summary>
public interface IDataProviderBase
{
}
