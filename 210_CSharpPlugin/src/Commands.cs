/// <summary>
/// Empty class with only a parameterless constructor; it holds no state or behavior.
/// </summary>
public class Commands
{
    public Commands()
    {
    }
}
