using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a pin given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_PinHelper
    {
        public static void SetState_Orientation(ISch_Pin pin, TRotationBy90 argRotation) => pin.SetState_Orientation(argRotation);

        public static TRotationBy90 GetState_Orientation(ISch_Pin pin) => pin.GetState_Orientation();

        public static void SetState_Electrical(ISch_Pin pin, RT_Workspace.TPinElectrical argValue) => pin.SetState_Electrical(argValue);

        public static ISch_Component OwnerSchComponent(ISch_Pin pin) => pin.OwnerSchComponent();
    }
}
