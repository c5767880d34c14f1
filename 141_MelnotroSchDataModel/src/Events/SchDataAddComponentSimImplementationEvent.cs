/*
 * Carries a component and its simulation settings, all fixed at construction and exposed through
 * getters. Handlers receive one set of values per event and cannot change them.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataAddComponentSimImplementationEvent : SchDataEvent, ISchDataAddComponentSimImplementationEvent
{
    private ISchDataComponent component;
    private string simulationDefaults;
    private string simulationFile;
    private string simulationModel;
    private string simulationNetlist;
    private string simulationPins;
    private string simulationType;
    /// <summary>
    /// The parameter order (type, model, file, pins, netlist, defaults) differs from the field
    /// order. Positional callers must follow the parameters, since every argument is a string and a
    /// swap would not fail to compile.
    /// </summary>
    public SchDataAddComponentSimImplementationEvent(ISchDataComponent component, string simulationType, string simulationModel, string simulationFile, string simulationPins, string simulationNetlist, string simulationDefaults)
    {
        this.component = component;
        this.simulationType = simulationType;
        this.simulationModel = simulationModel;
        this.simulationFile = simulationFile;
        this.simulationPins = simulationPins;
        this.simulationNetlist = simulationNetlist;
        this.simulationDefaults = simulationDefaults;
    }

    public ISchDataComponent GetComponent()
    {
        return this.component;
    }
    public string GetSimulationDefaults()
    {
        return this.simulationDefaults;
    }
    public string GetSimulationFile()
    {
        return this.simulationFile;
    }
    public string GetSimulationModel()
    {
        return this.simulationModel;
    }
    public string GetSimulationNetlist()
    {
        return this.simulationNetlist;
    }
    public string GetSimulationPins()
    {
        return this.simulationPins;
    }
    public string GetSimulationType()
    {
        return this.simulationType;
    }
}
