namespace Melnotro.DesignReuse.UI.Interfaces
{
    /// <summary>
    /// A dialog that its view model closes without knowing the window type.
    /// </summary>
    public interface IClosable
    {
        void Close();
    }
}
