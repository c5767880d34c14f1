/*
 * Holds one connection read from JSON: a position, a terminal number, and an element type that
 * arrives as an integer and is cast to ElementType.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using Newtonsoft.Json;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Connection : IConnection
{
    [JsonConstructor]
    public Connection(int pos, int termNum, int type)
    {
        Pos = pos;
        TermNum = termNum;
        Type = (ElementType)type;
    }

    public int Pos { get; }
    public int TermNum { get; }
    public ElementType Type { get; }
}
