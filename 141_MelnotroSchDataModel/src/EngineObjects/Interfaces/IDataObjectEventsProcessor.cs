/*
 * Declares a handler that takes an event code and a schematic data event and returns a bool.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces
{
    public interface IDataObjectEventsProcessor
    {
        bool HandleEvent(int code, Events.Interfaces.ISchDataEvent schDataEvent);
    }
}
