using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.WorkspaceManager
{
    /// <summary>
    /// Display texts of the bus and parameter kinds, indexed by the kind as another version's
    /// tables were. Written in this port (no part held them): the texts name each declared kind.
    /// </summary>
    internal static class Consts
    {
        public static readonly IReadOnlyDictionary<Rt_Util.TBusKind, string> cBusKindStrings =
            new Dictionary<Rt_Util.TBusKind, string>
            {
                [Rt_Util.TBusKind.eBusKindUndefined] = "Undefined",
                [Rt_Util.TBusKind.eBusKindLowValueFirst] = "Low Value First",
                [Rt_Util.TBusKind.eBusKindHighValueFirst] = "High Value First",
                [Rt_Util.TBusKind.eBusKindGeneric] = "Generic",
            };

        public static readonly IReadOnlyDictionary<RT_Workspace.TParameterKind, string> cParameterKindStrings =
            new Dictionary<RT_Workspace.TParameterKind, string>
            {
                [RT_Workspace.TParameterKind.eParameterKind_String] = "STRING",
                [RT_Workspace.TParameterKind.eParameterKind_Boolean] = "BOOLEAN",
                [RT_Workspace.TParameterKind.eParameterKind_Integer] = "INTEGER",
                [RT_Workspace.TParameterKind.eParameterKind_Float] = "FLOAT",
                [RT_Workspace.TParameterKind.UserDefined] = "USER DEFINED",
                [RT_Workspace.TParameterKind.Template] = "TEMPLATE",
                [RT_Workspace.TParameterKind.Device] = "DEVICE",
                [RT_Workspace.TParameterKind.Component] = "COMPONENT",
                [RT_Workspace.TParameterKind.eDateTime] = "DATETIME",
            };
    }
}
