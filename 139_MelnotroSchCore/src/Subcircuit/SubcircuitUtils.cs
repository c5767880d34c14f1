/*
 * Copies a subcircuit info through the factory for its concrete kind. The vault interface is
 * tested first, so an object implementing both interfaces is copied as a vault info, and any other
 * kind yields null.
 */
using Melnotro.Sch.Core.Subcircuit.Project;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.Client;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Subcircuit;
using Melnotro.Sch.Interfaces.SchematicInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RT_CommonInterfaces;
using Rt_EDMS;
using RT_ClientServerInterface;
using RT_Workspace;
using System.IO;
using System.Collections.Immutable;
using Melnotro.Dxp.Classes;

namespace Melnotro.Sch.Core.Subcircuit
{
  internal class SubcircuitUtils
  {
    public static ISubcircuitInfo? Clone(ISubcircuitInfo info)
    {
      if (info is IVaultSubcircuitInfo vInfo)
        return VaultSubcircuitInfo.Create(vInfo);
      if (info is ILocalSubcircuitInfo lInfo)
        return LocalSubcircuitInfo.Create(lInfo);
      return null;
    }

  }
}
