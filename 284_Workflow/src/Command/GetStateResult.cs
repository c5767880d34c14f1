/*
 * Carries the menu state a command reports; the factory gives a disabled, hidden result with the
 * other fields left at their defaults.
 */
using System.Runtime.CompilerServices;

namespace Workflow.Command
{
    public class GetStateResult
    {
        public bool Enabled { get; set; }

        public bool Checked { get; set; }

        public bool Visible { get; set; }

        public string Caption { get; set; }

        public string ImageFile { get; set; }

        public static GetStateResult CreateHiddenStateResult()
        {
            return new GetStateResult() { Enabled = false, Visible = false };
        }
    }
}
