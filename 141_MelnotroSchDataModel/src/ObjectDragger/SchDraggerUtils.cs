/*
 * Static entry points that pass straight through to OptimizePolyline and CrossOverCalculator. They
 * cover polygon vertex cleanup, vertex extraction from a document, and crossover calculation or
 * reset.
 */
using RT_ClientServerInterface;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public static class SchDraggerUtils
{
    public static void ClearRedundantPolyVertices(SCHInterfaces.IPolygon polygon)
    {
        OptimizePolyline.ClearRedundantPolyVertices(polygon);
    }

    public static void ExtractVerticesFromDocument(SCHInterfaces.ISchDocument document)
    {
        OptimizePolyline.ExtractVerticesFromDocument(document);
    }

    public static bool IsCalculatingWireCrossOvers()
    {
        // Returns true only while the WireCrossOversCalculate counter is above zero; zero or a
        // negative value reads as not calculating.
        return CrossOverCalculator.WireCrossOversCalculate > 0;
    }
    
    public static void CalculateAllWireCrossOvers(SCHInterfaces.ISchDocument document)
    {
        CrossOverCalculator.CalculateAllWireCrossOvers(document);
    }

    /// <summary>
    /// This overload takes an IServerDocument. Which overload runs is chosen by the static type of
    /// the argument.
    /// </summary>
    public static void CalculateAllWireCrossOvers(IServerDocument document)
    {
        CrossOverCalculator.CalculateAllWireCrossOvers(document);
    }
    
    public static void ResetAllWireCrossOvers(IServerDocument document)
    {
        CrossOverCalculator.ResetAllWireCrossOvers(document);
    }
}
