/*
 * Holds one Expedition net's id, name and routing constraints, kept as unparsed strings, plus the
 * PCB net assigned to it. Translate builds a PCB net on the signal layers for every net except one
 * named "(Net0)". The constraints start as empty strings, with vias at uint.MaxValue and MST
 * topology, and are filled through the setters.
 */
namespace Melnotro.Importers.Expedition;

using RT_PCB;
using Melnotro.Importers.Common;

public static class MENet
{
/*---------------------------------------------------------------------------*/
public class TMENet
{
    /// <summary>
    /// Empty strings mark constraints not yet set; fADNet stays null until assigned through ADNet.
    /// </summary>
    public TMENet(int netId, string netName)
    {
        fId = netId;
        fName = netName;
        fADNet = null;
        fMaxNumVias = uint.MaxValue;
        fTopology = (int) ENetTopology.eNT_MST;
        fSupplyVoltageStr = "";
        fMaxStubLengthStr = "";
        fMinLengthStr = "";
        fMaxLengthStr = "";
        fMaxCrosstalkStr = "";
        fDiffPairDelayStr = "";
        fMinDelayStr = "";
        fMaxDelayStr = "";
        fMaxLengthPercentManhattanStr = "";
        fMatchSetToleraceStr = "";
        fMatchSetDelayStr = "";
        fDiffPairNumStr = "";
        fDiffPairToleraceStr = "";
        fMatchSetNumStr = "";
    }

    private int fId;

    private string fName;

    /// <summary>
    /// Set only through the ADNet setter; Translate returns its new net without storing it here.
    /// </summary>
    private IPCB_Net fADNet;

    private string fMaxStubLengthStr;

    private uint fMaxNumVias;

    /// <summary>
    /// Holds an ENetTopology value as an int.
    /// </summary>
    private int fTopology;

    private string fMinLengthStr;

    private string fMaxLengthStr;

    private string fMinDelayStr;

    private string fMaxDelayStr;

    private string fMaxLengthPercentManhattanStr;

    private string fMatchSetNumStr;

    private string fMatchSetToleraceStr;

    private string fMatchSetDelayStr;

    private string fDiffPairNumStr;

    private string fDiffPairToleraceStr;

    private string fDiffPairDelayStr;

    private string fMaxCrosstalkStr;

    private string fSupplyVoltageStr;

    /// <summary>
    /// Returns null for the net named exactly "(Net0)" or when BuildADNet returns null; otherwise
    /// the new net is named and placed on the signal-layer partition, and the caller must keep it.
    /// </summary>
    public IPCB_Net Translate()
    {
        IPCB_Net result = null;
        if (!string.Equals(fName, "(Net0)"))
        {
            var fCurNet = PcbTranslateUtils.BuildADNet();
            if (fCurNet != null)
            {
                fCurNet.SetState_Name(fName);
                fCurNet.SetState_V7Layer(Common.Utils.V7LayerHelper.ToTV7(TLayerPartition.SignalLayers));
                result = fCurNet;
            }
        }
        return result;
    }

    /// <summary>
    /// Topology values other than MST, Chained and Custom give an empty string.
    /// </summary>
    public string TopologyAsString()
    {
        var result = "";
        switch (fTopology)
        {
            case (int)ENetTopology.eNT_MST: result = "MST"; break;
            case (int)ENetTopology.eNT_Chained: result = "Chained"; break;
            case (int)ENetTopology.eNT_Custom: result = "Custom"; break;
        }
        return result;
    }

    public IPCB_Net ADNet
    {
        get { return fADNet; }
        set { fADNet = value; }
    }

    public int NetId
    {
        get { return fId; }
    }

    public string Name
    {
        get { return fName; }
    }

    public string MaxStubLengthStr
    {
        get { return fMaxStubLengthStr; }
        set { fMaxStubLengthStr = value; }
    }

    public string SupplyVoltageStr
    {
        get { return fSupplyVoltageStr;}
        set { fSupplyVoltageStr = value; }
    }

    public uint MaxNumVias
    {
        get { return fMaxNumVias; }
        set { fMaxNumVias = value; }
    }

    public int Topology
    {
        get { return fTopology; }
        set { fTopology = value; }
    }

    public string MinLengthStr
    {
        get { return fMinLengthStr; }
        set { fMinLengthStr = value; }
    }

    public string MaxLengthStr
    {
        get { return fMaxLengthStr; }
        set { fMaxLengthStr = value; }
    }

    public string MinDelayStr
    {
        get { return fMinDelayStr; }
        set { fMinDelayStr = value; }
    }

    public string MaxDelayStr
    {
        get { return fMaxDelayStr; }
        set { fMaxDelayStr = value; }
    }

    public string MaxLengthPercentManhattanStr
    {
        get { return fMaxLengthPercentManhattanStr; }
        set { fMaxLengthPercentManhattanStr = value; }
    }

    public string MatchSetNumStr
    {
        get { return fMatchSetNumStr; }
        set { fMatchSetNumStr = value; }
    }

    public string MatchSetToleraceStr
    {
        get { return fMatchSetToleraceStr; }
        set { fMatchSetToleraceStr = value; }
    }

    public string MatchSetDelayStr
    {
        get { return fMatchSetDelayStr; }
        set { fMatchSetDelayStr = value; }
    }

    public string DiffPairNumStr
    {
        get { return fDiffPairNumStr; }
        set { fDiffPairNumStr = value; }
    }

    public string DiffPairToleraceStr
    {
        get { return fDiffPairToleraceStr; }
        set { fDiffPairToleraceStr = value; }
    }

    public string DiffPairDelayStr
    {
        get { return fDiffPairDelayStr; }
        set { fDiffPairDelayStr = value; }
    }

    public string MaxCrosstalkStr
    {
        get { return fMaxCrosstalkStr; }
        set { fMaxCrosstalkStr = value; }
    }
}

/*---------------------------------------------------------------------------*/
}
