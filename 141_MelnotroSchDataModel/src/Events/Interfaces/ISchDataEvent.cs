namespace Melnotro.Sch.DataModel.Events.Interfaces;

/// <summary>
/// The common type of the data model's events; each event interface adds its own data.
/// </summary>
public interface ISchDataEvent
{
}
