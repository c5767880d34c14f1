using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a project's cache of its files' last revisions given as an argument.
    /// </summary>
    public static class ILastRevisionsCacheHelper
    {
        public static ILastRevisionsInfo Find(ILastRevisionsCache cache, string filePath) => cache.Find(filePath);
    }
}
