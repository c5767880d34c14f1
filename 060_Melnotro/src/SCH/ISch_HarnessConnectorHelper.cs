using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a harness connector given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_HarnessConnectorHelper
    {
        public static ISch_HarnessConnectorType GetState_SchHarnessConnectorType(ISch_HarnessConnector connector) => connector.GetState_SchHarnessConnectorType();

        public static rt_basic.TLocation GetState_MasterEntryLocation(ISch_HarnessConnector connector) => connector.GetState_MasterEntryLocation();
    }
}
