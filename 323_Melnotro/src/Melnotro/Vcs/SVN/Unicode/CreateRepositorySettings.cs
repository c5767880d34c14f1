namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>A new file repository: its folder and whether it is stored as a Berkeley DB.</summary>
    public class CreateRepositorySettings
    {
        public string Folder { get; set; }

        public bool TypeIsBDB { get; set; }
    }
}
