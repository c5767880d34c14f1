namespace SDKImporter.KiCad.PCB;

/// <summary>
/// Layer counts used to map the layers of older file versions, and a default font id.
/// </summary>
public class PCBConsts
{
    /// <summary>
    ///     Defines the number of electrical layers from version 2/3 of KiCad
    /// </summary>
    public const int Version2or3ElectricalLayers = 15;

    /// <summary>
    ///     Defines the number of electrical layers from version 4/5 of KiCad
    /// </summary>
    public const int Version4or5ElectricalLayers = 31;

    /// <summary>
    ///     The default font id for comment designator as defined in Melnotro
    /// </summary>
    public const int PcbDefaultFontId = 2;
}
