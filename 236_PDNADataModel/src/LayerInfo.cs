/*
 * Plain data for one board layer, including the board, ODB and partition names that LayerObject
 * lookups compare against.
 */
namespace PDNA.DataModel;

public class LayerInfo
{
    public string LayerName { get; set; }

    public bool IsElectricalLayer { get; set; }

    public double Z { get; set; }

    public double Z2D { get; set; }

    public double Thickness { get; set; }

    public string OdbName { get; set; }

    public string DielConst { get; set; }
    public string NameByPartition { get; set; }
}
