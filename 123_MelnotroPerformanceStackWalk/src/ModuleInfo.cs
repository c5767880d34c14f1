using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Module information.
    /// </summary>
    public sealed class ModuleInfo : IModuleInfo
    {
        /// <summary>
        /// Loaded PDB information.
        /// </summary>
        public IList<IPdbInfo> PdbInfo
        {
            get;
        } = new List<IPdbInfo>();

        public ModuleInfo()
        {
        }

        /// <inheritdoc />
        public ModuleInfo(long moduleBase, long size, string modulePath)
        {
            ModuleBase = moduleBase;
            LoadPath = modulePath;
            Size = size;
        }

        /// <inheritdoc />
        public long ModuleBase { get; set; }

        /// <inheritdoc />
        public string LoadPath { get; set; }

        /// <inheritdoc />
        public long Size { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is contains not empty pdb info.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is pdb valid; otherwise, <c>false</c>.
        /// </returns>
        public bool ValidPdbExists()
        {
            if (PdbInfo.Count <= 0)
                return false;
            // The Count check is a shortcut; Any already returns false for an empty list.
            return PdbInfo.Any(pdbInfo => !PdbInfoExtensions.IsNullOrEmpty(pdbInfo));
        }

        public IEnumerable<IPdbInfo> ValidPdbInfo
        {
            get { return PdbInfo.Where(pdbInfo => !PdbInfoExtensions.IsNullOrEmpty(pdbInfo)); }
        }

        public override string ToString()
        {
            return Path.GetFileName(LoadPath);
        }

        /// <inheritdoc />
        public bool IsEqualTo(IModuleInfo argOther)
        {
            // Compares PDB entries in order, using their own Equals.
            return argOther != null && ModuleBase == argOther.ModuleBase &&
                   Size == argOther.Size && LoadPath == argOther.LoadPath &&
                   PdbInfo.SequenceEqual(argOther.PdbInfo);
        }
    }
}
