namespace Melnotro.Sch.Base.Project
{
    /// <summary>
    /// A document a project file lists, by its full path.
    /// </summary>
    public abstract class DocumentInfoBase
    {
        public string FullPath { get; }

        protected DocumentInfoBase(string fullPath)
        {
            FullPath = fullPath;
        }
    }
}
