/*
 * Declares a read-only view of a model editor's kind, SPICE details, netlist template, parameter
 * dictionaries, pin names and port mapping. IRepository.GetModelEditor produces it, and GetParts
 * and GetStressDeviceType consume it.
 */
using System.Collections.Generic;
using SimModel.DataModels.ImplementationsData;

namespace SimModel.Models.Editors
{
    /// <summary>
    /// Simulation model implementation editor.
    /// </summary>
    public interface ISimImplementationEditor
    {
        string ModelKind { get; }
        string ModelSubKind { get; }
        int SpiceType { get; }
        string SpicePrefix { get; }
        string ModelTypeName { get; }
        uint ModelLevel { get; }
        string Syntax { get; }
        string NetlistTemplate { get; }
        ParameterDictionary ElementParameters { get; }
        ParameterDictionary ModelParameters { get; }
        ParameterDictionary Parameters { get; }
        List<string> PinNames { get; }
        PortMapping PortMapping { get; }
    }
}
