using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a primitive's parameters given as an argument, for callers that hold them as a parameter.
    /// </summary>
    public static class IPCB_PrimitiveParametersHelper
    {
        public static IPCB_Parameter GetParameterByIndex(IPCB_PrimitiveParameters parameters, int argIndex) => parameters.GetParameterByIndex(argIndex);

        public static IPCB_Parameter FindParameterByName(IPCB_PrimitiveParameters parameters, string argName) => parameters.FindParameterByName(argName);
    }
}
