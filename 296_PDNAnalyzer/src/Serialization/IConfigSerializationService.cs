/*
 * Loads a SimulatorManager for a board from a file, or imports configuration into one.
 */
using PCB;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Serialization
{
    internal interface IConfigSerializationService
    {
        SimulatorManager LoadFromFile(string fileName, IPCB_Board board);
        bool ImportConfigFile(SimulatorManager simulator, string fileName);
    }
}
