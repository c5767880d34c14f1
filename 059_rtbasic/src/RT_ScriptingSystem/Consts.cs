/*
 * Holds numeric change codes for breakpoints and watches, plus a list of every startup procedure
 * kind.
 */
namespace RT_ScriptingSystem
{
    public class Consts
    {
        /// <summary>
        /// Breakpoint and watch codes reuse 0 to 2, so a code means something only together with
        /// its kind.
        /// </summary>
        public const int cBreakpointAdded = 0;

        public const int cBreakpointRemoved = 1;

        public const int cBreakpointChanged = 2;

        public const int cWatchAdded = 0;

        public const int cWatchRemoved = 1;

        public const int cWatchChanged = 2;

        /// <summary>
        /// Lists all three kinds in order.
        /// </summary>
        public static readonly TStartupProcKind[] cAllStartupProcKinds = [
            TStartupProcKind.spkForm,
            TStartupProcKind.spkProcedure,
            TStartupProcKind.spkModule
        ];
    }
}
