/*
 * An immutable feature row: its display text plus an Enabled flag, both set once in the
 * constructor.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class LibraryFeature
    {
        public string Name { get; }
        public bool Enabled { get; }

        public LibraryFeature(string name, bool enabled)
        {
            Name = name;
            Enabled = enabled;
        }
    }
}
