namespace TeldeZa.Serialization
{
    /// <summary>
    /// In the logical report, a changed net: its items are the net items that joined or left it.
    /// </summary>
    public class ChangedNet : ChangedObject
    {
    }
}
