/*
 * Mutable state of one command: enabled, checked and visible flags plus header text and image
 * file.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    public class CommandState
    {
        public bool IsEnabled { get; set; }

        public bool IsChecked { get; set; }

        public bool IsVisible { get; set; }

        public string Header { get; set; }

        public string ImageFile { get; set; }

    }
}
