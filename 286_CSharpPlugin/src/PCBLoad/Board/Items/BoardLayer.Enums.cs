namespace CSharpPlugin.PCBLoad.Board.Items;

/// <summary>
/// The numbers must stay equal to the synced enum named on this line. Do not renumber.
/// </summary>
public enum BoardLayerPosition // synced with eAD_SC_BoardLayerPosition
{
  Top = 0,
  Internal = 1,
  Bottom = 2,
}

public enum BoardLayerType // synced with eAD_SC_BoardLayerType
{
  Dielectric = 0,
  Signal = 1,
  InternalPlane = 2,
}
