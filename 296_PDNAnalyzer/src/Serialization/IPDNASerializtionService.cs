/*
 * Saves a SimulatorManager to a file, optionally compressed, and loads one back.
 */
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Serialization
{
    internal interface IPDNASerializtionService
    {
        void SaveSimulatorToFile(SimulatorManager simulator, string fileName, bool useCompression);
        SimulatorManager LoadSimulatorFromFile(string fileName);
    }
}
