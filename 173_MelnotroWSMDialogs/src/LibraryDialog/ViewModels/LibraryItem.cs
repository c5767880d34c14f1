/*
 * An immutable description of one creatable library kind. It holds the display name, the
 * description, the DocumentKind string passed to ModuleCommandSender on create, and the
 * LibraryItemType used to match saved selections.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class LibraryItem : ILibraryItem
    {
        public string Name { get; }
        public string Description { get; }
        public string DocumentKind { get; }
        public LibraryItemType LibraryItemType { get; }

        public LibraryItem(string name, string description, string documentKind, LibraryItemType libraryItemType)
        {
            Name = name;
            Description = description;
            DocumentKind = documentKind;
            LibraryItemType = libraryItemType;
        }
    }
}
