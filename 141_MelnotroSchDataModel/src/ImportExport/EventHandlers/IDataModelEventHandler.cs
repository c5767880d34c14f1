/*
 * Contract for handling coded data-model events with a bool result, plus status reporting whose
 * initializer defaults to null info and zero total.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public interface IDataModelEventHandler
{
    bool HandleEvent(int code, ISchDataEvent dataEvent);

    void InitializeStatus(string info = null, int totalCount = 0);
    void UpdateStatus(int increment);
    void FinalizeStatus();
}
