namespace VaultExplorer.Source_Code.Classes.Interfaces
{
    /// <summary>
    /// What the modal explorer's form has selected (its vault, folder, item and revision), as its
    /// custom form keeps it; no file reads it through this interface.
    /// </summary>
    public interface ICurrentSelection
    {
    }
}
