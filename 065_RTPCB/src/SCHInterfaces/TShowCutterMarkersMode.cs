namespace SCHInterfaces
{
    /// <summary> TShowCutterMarkersMode </summary>
    public enum TShowCutterMarkersMode : byte
    {
        /// <summary>  eShowCutterMarkersMode_ShowOnPickedPolylineWhenCutting (0) </summary>
        eShowCutterMarkersMode_ShowOnPickedPolylineWhenCutting = 0,
    }

    /// <summary> TShowCutterMarkersMode Constants </summary>
    public static class TShowCutterMarkersModeConsts
    {
        /// <summary> TShowCutterMarkersMode. First enum value </summary>
        public const TShowCutterMarkersMode First = SCHInterfaces.TShowCutterMarkersMode.eShowCutterMarkersMode_ShowOnPickedPolylineWhenCutting;
        /// <summary> TShowCutterMarkersMode. Last enum value </summary>
        public const TShowCutterMarkersMode Last = SCHInterfaces.TShowCutterMarkersMode.eShowCutterMarkersMode_ShowOnPickedPolylineWhenCutting;
    }
}
