using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic component given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_ComponentHelper
    {
        public static ISch_Parameter AddSchParameter(ISch_Component component) => component.AddSchParameter();
    }
}
