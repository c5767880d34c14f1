namespace PCB
{
    /// <summary>
    /// The host's manufacturing option of a via, as the Altimade contracts (204) collect a board's
    /// via options; no file of the tree names its values.
    /// </summary>
    public enum TManufacturingViaOption
    {
    }
}
