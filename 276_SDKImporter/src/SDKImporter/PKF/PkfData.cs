/*
 * Holds the packages read from one package file, keyed by package name, and answers footprint
 * lookups for a package.
 */
using SDKImporter.Zuken.CR5000;
using PCB;

namespace SDKImporter.PKF
{
    internal class PkfData : ZukenFileData
    {
        public const string PackageKey = "package";
        public const string TypeKey = "type";
        public const string UverKey = "uver";
        public const string MountFormKey = "mountform";
        public const string DefaultKey = "default";
        public const string FootprintRefKey = "footprintref";

        public Dictionary<string, PkfPackage> Packages { get; set; }
        
        /// <summary>
        /// True once at least one package has been added.
        /// </summary>
        public bool Valid => Packages.Any();
        
        public PkfData(string fileName)
        {
            FileName = fileName;
            Packages = new Dictionary<string, PkfPackage>();
        }

        public PkfPackage AddPackage(string name)
        {
            PkfPackage package = new PkfPackage(name);
            // Dictionary.Add throws when a package with this name already exists.
            Packages.Add(name, package);
            return package;
        }

        /// <summary>
        /// Default footprints come first, then the others; an unknown name gives an empty list.
        /// </summary>
        public List<string> GetFootprintsList(string name)
        {
            var footprintsRes = new List<string>();

            if (!Packages.TryGetValue(name, out var pkfPackage))
            {
                return new List<string>();
            }

            footprintsRes.AddRange(pkfPackage.DefaultFootprints);
            footprintsRes.AddRange(pkfPackage.Footprints);

            return footprintsRes;
        }
    }
}
