using DXP;
using Melnotro;
using Melnotro.Importers.Common;
using RT_CAddAPI;
using RT_SYS;
using RT_Importer;
using RT_GEN;
using RT_EXTERNALLIB;
using RT_PCB;
using PCB;

namespace Melnotro.Importers.Expedition
{
/// <summary>
/// Stores height and underside space for a placement outline. Both start at 0.
/// </summary>
public static class MELibPlacementOutline
{
///  **** start class TMELibPlacementOutline TMELibPlacementOutline TMELibPlacementOutline ****
public class TMELibPlacementOutline : MELibGraphic.TMELibGraphic
{
///  **** start class TMELibPlacementOutline private members ****
private int fHeight;
private int fUndersideSpace;

  private void SetHeight(int value)
  {
    fHeight = value;
  }

  private void SetUndersideSpace(int value)
  {
    fUndersideSpace = value;
  }
///  **** end class TMELibPlacementOutline private members ****

///  **** start class TMELibPlacementOutline public members ****
public TMELibPlacementOutline()
{
  fHeight = 0;
  fUndersideSpace = 0;
}
public int Height
{
  get
  {
    return fHeight;
  }
  set
  {
    SetHeight(value);
  }
}
public int UndersideSpace
{
  get
  {
    return fUndersideSpace;
  }
  set
  {
    SetUndersideSpace(value);
  }
}
///  **** end class TMELibPlacementOutline public members ****
}
///  **** end class TMELibPlacementOutline TMELibPlacementOutline TMELibPlacementOutline ****
}
}
