namespace RT_PCB
{
    /// <summary>
    /// The codes of the layer families in the packed 24-bit layer form (kind 128): the low word of
    /// TV7_LayerWrapper.ToInt24 for a family layer, read back by CreateFromInt24.
    /// </summary>
    public enum TV7_LayerFamilyId
    {
        eElectricalFamily = 1,
        eMechanicalFamily = 2,
        eInternalPlaneFamily = 3,
        eSignalFamily = 4,
        eAllFamily = 5,
        eMidFamily = 6,
        eDielectricFamily = 7,
    }
}
