namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// The page of a folder's item list asked for: its number (from 0), its size, and how many
    /// pages further the request reaches (Delta).
    /// </summary>
    public struct FolderItemsShowPageInfo
    {
        public int Number { get; set; }

        public int Size { get; set; }

        public int Delta { get; set; }

        public bool EqualTo(FolderItemsShowPageInfo other)
        {
            return Number == other.Number && Size == other.Size && Delta == other.Delta;
        }
    }
}
