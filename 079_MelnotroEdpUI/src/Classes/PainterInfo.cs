/*
 * Pairs a pattern with a file path, both shown in the debugger.
 */
using System.Diagnostics;

namespace Melnotro.Edp.UI.Classes
{
    [DebuggerDisplay("{FilePath}, {Pattern}")]
    public class PainterInfo
    {
        public string Pattern { get; set; }

        public string FilePath { get; set; }
    }
}
