namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The details pane of the selected revision (the folder view's lower part). Its members grow with the
    /// explorer parts that call them.
    /// </summary>
    public interface IRevisionDetailsView
    {
    }
}
