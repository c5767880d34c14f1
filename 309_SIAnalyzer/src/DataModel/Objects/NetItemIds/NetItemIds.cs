using RT_PCB;

namespace SIAnalyzer.DataModel.Objects.NetItemIds;

// The ids of a net's board primitives: what finds the same primitive on the board again (its
// coordinates and layers), kept in the analyzer's document. Two ids are equal when all their parts are.

/// <summary>A pad: its location, layer and name.</summary>
public readonly record struct PadId(int X, int Y, uint LayerId, string Name)
{
    public PadId(IPCB_Pad pad) : this(pad.GetState_XLocation(), pad.GetState_YLocation(), pad.GetState_V7Layer().ID, pad.GetState_Name())
    {
    }
}

/// <summary>A via: its location and the layers it spans (none where the board gives none).</summary>
public readonly record struct ViaId(int X, int Y, uint? LayerLow, uint? LayerHigh)
{
    public ViaId(IPCB_Via via) : this(via.GetState_XLocation(), via.GetState_YLocation(), via.GetState_LowLayer().ID, via.GetState_HighLayer().ID)
    {
    }
}

/// <summary>A track: its two ends and layer.</summary>
public readonly record struct TrackId(int X0, int Y0, int X1, int Y1, uint LayerId)
{
    public TrackId(IPCB_Track track) : this(track.GetState_X1(), track.GetState_Y1(), track.GetState_X2(), track.GetState_Y2(), track.GetState_V7Layer().ID)
    {
    }
}

/// <summary>An arc: its start, end, centre and layer.</summary>
public readonly record struct ArcId(int X0, int Y0, int X1, int Y1, int Xc, int Yc, uint LayerId)
{
    public ArcId(IPCB_Arc arc) : this(arc.GetState_StartX(), arc.GetState_StartY(), arc.GetState_EndX(), arc.GetState_EndY(), arc.GetState_CenterX(), arc.GetState_CenterY(), arc.GetState_V7Layer().ID)
    {
    }
}
