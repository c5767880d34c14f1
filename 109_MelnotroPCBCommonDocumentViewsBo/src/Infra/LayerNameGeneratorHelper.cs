/*
 * Builds default mechanical layer names by putting "Mechanical " before a short name or number,
 * and pair names by joining two such names with a slash. For example, numbers 1 and 2 give
 * "Mechanical 1/Mechanical 2".
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

public static class LayerNameGeneratorHelper
{
    public static string GetLayerDefaultName(string layerShortName)
    {
        return "Mechanical " + layerShortName;
    }
    
    public static string GetLayerDefaultName(int layerNumber)
    {
        return GetLayerDefaultName(layerNumber.ToString()); 
    }
    
    public static string GetLayerPairDefaultName(string topLayerShortName, string bottomLayerShortName)
    {
        return GetLayerDefaultName(topLayerShortName) + "/" + GetLayerDefaultName(bottomLayerShortName);       
    }
    
    public static string GetLayerPairDefaultName(int topLayerNumber, int bottomLayerNumber)
    {
        return GetLayerPairDefaultName(topLayerNumber.ToString(), bottomLayerNumber.ToString());
    }
}
