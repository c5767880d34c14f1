namespace EDP
{
    /// <summary>The printer options of an output (the host's TPrinterOptionsRecord); no generator of the tree reads one.</summary>
    public interface IPrinterOptionsRecord
    {
    }
}
