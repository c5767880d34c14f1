/*
 * Turns any object into a string for logging; indents defaults to true.
 */
namespace Melnotro.Altimade.Contracts.Serialization
{
    public interface ILogSerializer
    {
        string Serialize(object obj, bool indents = true);
    }
}
