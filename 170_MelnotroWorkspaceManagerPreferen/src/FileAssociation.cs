/*
 * Exposes one row of FileAssocRec.DefaultFileAssociations, chosen by the constructor's index,
 * through IFileAssociation. Every method reads the row again, and the index is never checked, so a
 * bad index fails on the first call rather than at construction.
 */
using OptionsDataManager.Interfaces;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class FileAssociation(int aIndex) : IFileAssociation
    {
        public string Display()
        {
            return FileAssocRec.DefaultFileAssociations[index].Display;
        }

        public string Group()
        {
            return FileAssocRec.DefaultFileAssociations[index].Group;
        }

        public string Icon()
        {
            return FileAssocRec.DefaultFileAssociations[index].Icon;
        }

        public string Key()
        {
            return FileAssocRec.DefaultFileAssociations[index].Key;
        }

        public string OpenCommand()
        {
            return FileAssocRec.DefaultFileAssociations[index].OpenCommand;
        }

        public bool Supported()
        {
            // A row with no Supported delegate counts as supported.
            return FileAssocRec.DefaultFileAssociations[index].Supported?.Invoke() ?? true;
        }

        public string Value()
        {
            return FileAssocRec.DefaultFileAssociations[index].Value;
        }

        private readonly int index = aIndex;
    }
}
