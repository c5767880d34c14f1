using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic label (or parameter) given as an argument.
    /// </summary>
    public static class ISch_LabelHelper
    {
        public static void SetState_Justification(ISch_Label label, TTextJustification argValue) => label.SetState_Justification(argValue);

        public static TTextJustification GetState_Justification(ISch_Label label) => label.GetState_Justification();

        public static void SetState_Orientation(ISch_Label label, TRotationBy90 argRotation) => label.SetState_Orientation(argRotation);

        public static TRotationBy90 GetState_Orientation(ISch_Label label) => label.GetState_Orientation();
    }
}
