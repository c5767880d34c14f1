using System.Collections.Generic;
using Melnotro.Melmedex.Collaboration.Common;
using RT_VcsInterfaces;
using RT_VCSFileNames;

namespace Melnotro.Melmedex.Collaboration.Panel
{
    /// <summary>
    /// The version-control file name lists the panel hands the host (in no file; written from the
    /// project manager service's calls).
    /// </summary>
    public static class Helper
    {
        /// <summary>The manager's file name factory as the collaboration contracts' factory.</summary>
        public static IVcsFileNamesFactory GetVcsFileNamesFactory(IVcsManager vcsManager) =>
            new FileNamesFactory(vcsManager.GetVcsFileNamesFactory());

        /// <summary>One file name list holding the given files.</summary>
        public static IVcsFileNames CreateFromFileNames(IVcsFileNamesFactory factory, IEnumerable<string> fileNames)
        {
            var list = factory.GetEmptyList();
            foreach (var fileName in fileNames)
            {
                list.Add(fileName);
            }

            return list;
        }

        private sealed class FileNamesFactory : IVcsFileNamesFactory
        {
            private readonly IFileNamesFactory factory;

            public FileNamesFactory(IFileNamesFactory factory)
            {
                this.factory = factory;
            }

            public IVcsFileNames CreateFromSingleFileName(string argFileName) => factory.CreateFromSingleFileName(argFileName);

            public IVcsFileNames GetEmptyList() => factory.CreateFromFileNames(new string[0]);
        }
    }
}
