namespace SCHInterfaces
{
    /// <summary> TSignalLayer </summary>
    public enum TSignalLayer : byte
    {
        /// <summary>  eNoSignalLayer (0) </summary>
        eNoSignalLayer = 0,
        /// <summary>  eTopSignalLayer (1) </summary>
        eTopSignalLayer = 1,
        /// <summary>  eMidSignalLayer1 (2) </summary>
        eMidSignalLayer1 = 2,
        /// <summary>  eMidSignalLayer2 (3) </summary>
        eMidSignalLayer2 = 3,
        /// <summary>  eMidSignalLayer3 (4) </summary>
        eMidSignalLayer3 = 4,
        /// <summary>  eMidSignalLayer4 (5) </summary>
        eMidSignalLayer4 = 5,
        /// <summary>  eMidSignalLayer5 (6) </summary>
        eMidSignalLayer5 = 6,
        /// <summary>  eMidSignalLayer6 (7) </summary>
        eMidSignalLayer6 = 7,
        /// <summary>  eMidSignalLayer7 (8) </summary>
        eMidSignalLayer7 = 8,
        /// <summary>  eMidSignalLayer8 (9) </summary>
        eMidSignalLayer8 = 9,
        /// <summary>  eMidSignalLayer9 (10) </summary>
        eMidSignalLayer9 = 10,
        /// <summary>  eMidSignalLayer10 (11) </summary>
        eMidSignalLayer10 = 11,
        /// <summary>  eMidSignalLayer11 (12) </summary>
        eMidSignalLayer11 = 12,
        /// <summary>  eMidSignalLayer12 (13) </summary>
        eMidSignalLayer12 = 13,
        /// <summary>  eMidSignalLayer13 (14) </summary>
        eMidSignalLayer13 = 14,
        /// <summary>  eMidSignalLayer14 (15) </summary>
        eMidSignalLayer14 = 15,
        /// <summary>  eBottomSignalLayer (16) </summary>
        eBottomSignalLayer = 16,
        /// <summary>  ePowerLayer1 (17) </summary>
        ePowerLayer1 = 17,
        /// <summary>  ePowerLayer2 (18) </summary>
        ePowerLayer2 = 18,
        /// <summary>  ePowerLayer3 (19) </summary>
        ePowerLayer3 = 19,
        /// <summary>  ePowerLayer4 (20) </summary>
        ePowerLayer4 = 20,
        /// <summary>  eMultiSignalLayer (21) </summary>
        eMultiSignalLayer = 21,
    }

    /// <summary> TSignalLayer Constants </summary>
    public static class TSignalLayerConsts
    {
        /// <summary> TSignalLayer. First enum value </summary>
        public const TSignalLayer First = SCHInterfaces.TSignalLayer.eNoSignalLayer;
        /// <summary> TSignalLayer. Last enum value </summary>
        public const TSignalLayer Last = SCHInterfaces.TSignalLayer.eMultiSignalLayer;
    }
}
