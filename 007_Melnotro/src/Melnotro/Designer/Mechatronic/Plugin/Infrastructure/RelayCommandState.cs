/*
 * One process-wide flag, false at start, readable anywhere but settable only within this assembly.
 */
namespace Melnotro.Designer.Mechatronic.Plugin.Infrastructure
{
    public class RelayCommandState
    {
        public static bool InProgress { get; internal set; } = false;
    }
}
