namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// What a data object wraps: an object of a host document or a running interactive process.
    /// The other names are the spellings the providers use for the same two kinds.
    /// </summary>
    public enum ExternalObjectType
    {
        Object,
        Process,
        ExternalObject = Object,
        MateableModel = Object,
        ExternalProcess = Process,
        InteractiveProcess = Process
    }
}
