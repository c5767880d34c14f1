/*
 * Hole shape kinds with fixed numeric values from 0 to 2.
 */
namespace CSharpPlugin.PCBLoad.Board.Items;

// see IPCB_Hole::IsTurret
public enum HoleType
{
  Circular = 0,
  Rectangular = 1,
  Slot = 2
}
