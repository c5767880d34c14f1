namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Определяет перечень возможных типов слоев.
    /// </summary>
    public enum LayerType
    {
        /// <summary>
        /// Unknown is the first member and so the default value of an uninitialised LayerType
        /// field.
        /// </summary>
        Unknown,
        Abstract,
        Physical,
        Dielectric,
        Overlay,
        SolderMask,
        Coverlay,
        PasteMask,
        Mechanical,
        Foil,
        Plane,
        Signal,
        SurfaceFinish,
        /// <summary>
        /// Синоним для Dielectric.
        /// </summary>
        Isolation,
        /// <summary>
        /// Соответствует варианту LayerType_CORE в старом API.
        /// </summary>
        Core,
        /// <summary>
        /// Members after Core keep their implicit numbers only while the order above stays
        /// unchanged; inserting a member shifts every later value.
        /// </summary>
        Prepreg,
        Plating,
        Adhesive,
        Stiffener,
        Misc,
        Marking,
        PELayer,
        /// <summary>
        /// Соответствует SpecialType_CONDUCTIVE в старом API.
        /// </summary>
        Conductive,
        /// <summary>
        /// Соответствует SpecialType_NONCONDUCTIVE в старом API.
        /// </summary>
        NonConductive,
        // Kinds that other versions of the layer stack name and this one lacks.
        MixedLayer,
        GroundPlaneLayer,
        SplitPlaneLayer,
        Metal3,
        PrePregBuilder,
        RF,
        // Kinds the report's layer stack table colours (271) that no value above means.
        SignalH,
        Overglass,
        Resist,
        SolderPaste,
        Epoxy,
        WireWrap,
        Themal,
        Filler,
        Connect,
        Overlap,
        Jumper
    }
}
