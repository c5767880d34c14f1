/*
 * Categories into which board layers are grouped, ending with a catch-all Other.
 */
namespace CSharpPlugin.PCBLoad.Board.Items;

public enum LayerGroup
{
  CopperLayers,
  DielectricLayers,
  SilkScreenLayers,
  SolderMaskLayers,
  PasteLayers,
  Other
}
