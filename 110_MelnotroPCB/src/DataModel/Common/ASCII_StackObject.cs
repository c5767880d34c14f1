using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_ParameterList;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// A stack object's thermal reliefs and propagation delay in the text parameters of the ASCII
    /// file format, written and read by the host's tools.
    /// </summary>
    internal static class ASCII_StackObject
    {
        private static readonly Lazy<DatamodelCompatibility_intf.IASCII_StackObjectTools> ToolsLazy = new(() => EntryPoint.Instance.GetTools().ASCII_StackObjectTools(), true);

        public static void SetThermalReliefsAsParamString(StackObject aStackObject, IParameterList aParameters) => ToolsLazy.Value.SetThermalReliefsAsParamString(aStackObject?.Implementation, aParameters);

        public static void GetThermalReliefsFromParamString(StackObject aStackObject, IParameterList aParameters) => ToolsLazy.Value.GetThermalReliefsFromParamString(aStackObject?.Implementation, aParameters);

        public static void SetPropagationDelayAsParamString(StackObject aStackObject, IParameterList aParameters) => ToolsLazy.Value.SetPropagationDelayAsParamString(aStackObject?.Implementation, aParameters);

        public static void GetPropagationDelayFromParamString(StackObject aStackObject, IParameterList aParameters) => ToolsLazy.Value.GetPropagationDelayFromParamString(aStackObject?.Implementation, aParameters);
    }
}
