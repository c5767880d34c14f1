namespace SCHInterfaces
{
    /// <summary> TShowCutterBoxMode </summary>
    public enum TShowCutterBoxMode : byte
    {
        /// <summary>  eShowCutterBoxMode_ShowWhenCutting (0) </summary>
        eShowCutterBoxMode_ShowWhenCutting = 0,
    }

    /// <summary> TShowCutterBoxMode Constants </summary>
    public static class TShowCutterBoxModeConsts
    {
        /// <summary> TShowCutterBoxMode. First enum value </summary>
        public const TShowCutterBoxMode First = SCHInterfaces.TShowCutterBoxMode.eShowCutterBoxMode_ShowWhenCutting;
        /// <summary> TShowCutterBoxMode. Last enum value </summary>
        public const TShowCutterBoxMode Last = SCHInterfaces.TShowCutterBoxMode.eShowCutterBoxMode_ShowWhenCutting;
    }
}
