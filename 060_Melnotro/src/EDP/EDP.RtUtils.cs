using System;
using DXP;
using System.Collections.Concurrent;
using RT_Library;

//Delphi IInterface to C# IRefcountIUnknown (MIDL_INTERFACE("00000000-0000-0000-C000-000000000046"))
using IInterface = DXP.IRefcountIUnknown;

//Delphi String to C# string
using String = System.String;

//Delphi Double to C# double
using Double = System.Double;

namespace EDP
{
  public static class RtUtils
  {
    /// <summary>
    /// Reads the manage-missing-files flag from the system features on every call; nothing is
    /// cached here.
    /// </summary>
    public static bool ManageMissingFiles()
    {
      return GlobalVars.ProductFeatures.GetSystemFeatures().GetManageMissingFiles();
    }

  }
}
